/*
 * Plays the SoundGenerator at random intervals. Each play picks a new wait between mSpawnTimeMin
 * and mSpawnTimeMax and restarts the timer.
 */
using UnityEngine;

[RequireComponent(typeof(SoundGenerator))]
public class ShoutSpawner : MonoBehaviour {

    float mCurrentTime;
    float mCurrentSpawnTime;

    public float mSpawnTimeMin = 4f;
    public float mSpawnTimeMax = 6f;

    SoundGenerator mSoundGen;

    private void Start()
    {
        mSoundGen = GetComponent<SoundGenerator>();
        
    }

    void Update()
    {
        mCurrentTime += Time.deltaTime;
        // mCurrentSpawnTime starts at zero, so the first sound plays on the first frame.
        if (mCurrentTime >= mCurrentSpawnTime)
        {
            mSoundGen.Play();
            UpdateSpawnTime();
        }
    }

    void UpdateSpawnTime()
    {
        mCurrentSpawnTime = Random.Range(mSpawnTimeMin, mSpawnTimeMax);
        mCurrentTime = 0f;
    }
}
