/*
 * Plays the attached SoundGenerator once every mSpawnTime seconds by summing frame times.
 */
using UnityEngine;

public class DummySphereSpawner : MonoBehaviour
{
    SoundGenerator mSoundGen;

    public float mSpawnTime = 1f;
    float mCurrentTime;

    public float mDistanceCoeff = 0.5f;

	void Start () {
        mSoundGen = GetComponent<SoundGenerator>();
    }
	
	void Update () {
        mCurrentTime += Time.deltaTime;
        if (mCurrentTime >= mSpawnTime)
        {
            mSoundGen.Play();
            // Resetting to zero drops any time that overshot mSpawnTime.
            mCurrentTime = 0f;
        }
	}
}
