using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
    }

    // a pool of sound spheres, filled in its Awake as the level's would be
    protected static ObjectPool Pool(int aAmount, bool aExpand)
    {
        GameObject lSphere = new GameObject("Sphere");
        lSphere.AddComponent<SphereInfo>();
        lSphere.AddComponent<Collider>();
        GameObject lObject = new GameObject("Pool");
        lObject.SetActive(false);
        ObjectPool lPool = lObject.AddComponent<ObjectPool>();
        lPool.objectToPool = lSphere;
        lPool.amountToPool = aAmount;
        lPool.shouldExpand = aExpand;
        lObject.SetActive(true);
        return lPool;
    }

    protected static GameObject Emitter(ObjectPool aPool)
    {
        GameObject lObject = new GameObject("Emitter");
        lObject.AddComponent<AudioSource>();
        lObject.AddComponent<SoundGenerator>().mSpherePool = aPool;
        return lObject;
    }

    protected static void Steps(int aCount, float aDeltaTime)
    {
        for (int i = 0; i < aCount; ++i)
        {
            Engine.Step(aDeltaTime);
        }
    }

    // what aAction writes to the console, the error stream included
    protected static string ConsoleOf(System.Action aAction)
    {
        TextWriter lOut = System.Console.Out;
        TextWriter lError = System.Console.Error;
        StringWriter lWriter = new StringWriter();
        System.Console.SetOut(lWriter);
        System.Console.SetError(lWriter);
        try
        {
            aAction();
        }
        finally
        {
            System.Console.SetOut(lOut);
            System.Console.SetError(lError);
        }
        return lWriter.ToString();
    }
}
