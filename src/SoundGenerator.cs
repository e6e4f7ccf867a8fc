using UnityEngine;

/// <summary>
/// Plays the object's AudioSource and emits a sound sphere where the guards can hear it.
/// </summary>
public class SoundGenerator : MonoBehaviour
{
    public bool loop;
    public bool autoplay;
    // spheres carrying SphereInfo and a trigger collider; what retires them is the scene's choice
    public ObjectPool mSpherePool;

    AudioSource mAudioSource;

    void Awake()
    {
        mAudioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        if (autoplay)
        {
            Play();
        }
    }

    public void Play()
    {
        mAudioSource.loop = loop;
        mAudioSource.Play();
        // null when every sphere is in use and the pool doesn't expand: no sphere this time
        GameObject lSphere = mSpherePool.GetPooledObject();
        if (lSphere)
        {
            lSphere.transform.position = transform.position;
            lSphere.SetActive(true);
        }
    }

    public void Stop()
    {
        mAudioSource.Stop();
    }
}
