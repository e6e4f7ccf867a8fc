using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : SceneTest
{
    [Fact]
    public void SoundGeneratorEmitsSpheresAndPlays()
    {
        ObjectPool lPool = Pool(1, false);
        GameObject lEmitter = Emitter(lPool);
        lEmitter.transform.position = new Vector3(2f, 0f, 3f);
        SoundGenerator lSound = lEmitter.GetComponent<SoundGenerator>();
        AudioSource lAudio = lEmitter.GetComponent<AudioSource>();
        lSound.loop = true;

        lSound.Play();
        Assert.True(lPool.pooledObjects[0].activeInHierarchy);
        Assert.Equal(lEmitter.transform.position, lPool.pooledObjects[0].transform.position);
        Assert.True(lAudio.isPlaying && lAudio.loop);
        lSound.Stop();
        Assert.False(lAudio.isPlaying);

        // every sphere in use and no expanding: the sound plays with no sphere
        lSound.Play();
        Assert.Single(lPool.pooledObjects);
        Assert.True(lAudio.isPlaying);

        GameObject lAutoplay = Emitter(Pool(1, false));
        lAutoplay.GetComponent<SoundGenerator>().autoplay = true;
        Engine.Step(0.1f);
        Assert.True(lAutoplay.GetComponent<AudioSource>().isPlaying);
        Assert.False(lAutoplay.GetComponent<AudioSource>().loop);
    }

    [Fact]
    public void ShoutSpawnerShoutsAtOnceThenAfterAGap()
    {
        ObjectPool lPool = Pool(0, true);
        ShoutSpawner lSpawner = Emitter(lPool).AddComponent<ShoutSpawner>();
        lSpawner.mSpawnTimeMin = 1f;
        lSpawner.mSpawnTimeMax = 2f;

        Engine.Step(0.1f);
        Assert.Single(lPool.pooledObjects);
        float lFirst = Time.time;
        while (lPool.pooledObjects.Count == 1 && Time.time < 5f)
        {
            Engine.Step(0.1f);
        }
        Assert.InRange(Time.time - lFirst, 0.999f, 2.101f);
    }

    [Fact]
    public void DummySphereSpawnerPlaysEverySpawnTime()
    {
        ObjectPool lPool = Pool(0, true);
        Emitter(lPool).AddComponent<DummySphereSpawner>().mSpawnTime = 0.5f;
        Steps(3, 0.25f);
        Assert.Single(lPool.pooledObjects);
        Engine.Step(0.25f);
        Assert.Equal(2, lPool.pooledObjects.Count);
    }

    [Fact]
    public void ToggleStartsThenStopsLoopingSound()
    {
        GameObject lObject = Emitter(Pool(1, false));
        Toggeable lToggeable = lObject.AddComponent<Toggeable>();
        AudioSource lAudio = lObject.GetComponent<AudioSource>();
        Engine.Step(0.1f);
        lToggeable.toggle();
        Assert.True(lAudio.isPlaying && lAudio.loop);
        lToggeable.toggle();
        Assert.False(lAudio.isPlaying);
    }

    // a rubble piece that keeps a list of its clones
    class Piece : MonoBehaviour
    {
        public static readonly List<Piece> sPieces = new List<Piece>();
        void Awake() => sPieces.Add(this);
    }

    [Fact]
    public void ThrownObjectBreaksIntoRubbleAndGoes()
    {
        GameObject lObject = Emitter(Pool(1, false));
        lObject.transform.position = new Vector3(1f, 2f, 3f);
        MeshRenderer lRenderer = lObject.AddComponent<MeshRenderer>();
        Collider lCollider = lObject.AddComponent<Collider>();
        PickUpAble lPickUp = lObject.AddComponent<PickUpAble>();
        lPickUp.rubble = new GameObject("Rubble");
        lPickUp.rubble.AddComponent<Piece>();
        Piece.sPieces.Clear();
        Engine.Step(0.5f);

        lObject.SendMessage("OnCollisionEnter");
        Assert.Empty(Piece.sPieces);
        Assert.True(lRenderer.enabled);

        lPickUp.thrown = true;
        lObject.SendMessage("OnCollisionEnter");
        Assert.Equal(2, Piece.sPieces.Count);
        Assert.All(Piece.sPieces, p =>
        {
            Vector3 lOffset = p.transform.position - lObject.transform.position;
            Assert.True(lOffset.x is >= 0f and <= 1f && lOffset.y is >= 0f and <= 1f && lOffset.z is >= 0f and <= 1f);
        });
        Assert.True(lObject.GetComponent<AudioSource>().isPlaying);
        Assert.False(lRenderer.enabled || lCollider.enabled);

        Steps(9, 0.5f);
        Assert.True(lObject);
        Engine.Step(0.5f);
        Assert.False(lObject);
        Assert.All(Piece.sPieces, p => Assert.False(p));
    }

    [Fact]
    public void PlayerEnteringShowsImageUntilTimeout()
    {
        GUIShow lShow = new GameObject("Sign").AddComponent<GUIShow>();
        lShow.timeout = 1f;
        Image lImage = new GameObject("Canvas").AddComponent<Image>();
        lImage.enabled = false;
        typeof(GUIShow).GetField("customImage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lShow, lImage);
        GameObject lPlayer = new GameObject("Player") { tag = "Player" };
        Engine.Step(0.25f);

        lShow.gameObject.SendMessage("OnTriggerEnter", new GameObject("Guard").AddComponent<Collider>());
        Assert.False(lImage.enabled);
        lShow.gameObject.SendMessage("OnTriggerEnter", lPlayer.AddComponent<Collider>());
        Assert.True(lImage.enabled);
        Steps(4, 0.25f);
        Assert.True(lImage.enabled);
        Engine.Step(0.25f);
        Assert.False(lImage.enabled);

        lShow.gameObject.SendMessage("OnTriggerEnter", lPlayer.GetComponent<Collider>());
        Assert.False(lImage.enabled);
    }

    [Fact]
    public void GrowingSwellsThenDeactivatesAtUnitScale()
    {
        Growing lGrowing = new GameObject("Danger").AddComponent<Growing>();
        lGrowing.speed = 2f;
        lGrowing.maxScale = 1f;
        Engine.Step(0.25f);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), lGrowing.transform.localScale);
        Engine.Step(0.25f);
        Assert.True(lGrowing.gameObject.activeInHierarchy);
        Engine.Step(0.25f);
        Assert.False(lGrowing.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(1f, 1f, 1f), lGrowing.transform.localScale);
    }

    [Fact]
    public void PoolHandsOutInactiveObjectsAndExpandsOnlyWhenAllowed()
    {
        ObjectPool lPool = Pool(2, false);
        Assert.Equal(2, lPool.pooledObjects.Count);
        Assert.All(lPool.pooledObjects, o => Assert.False(o.activeInHierarchy));

        lPool.GetPooledObject().SetActive(true);
        GameObject lSecond = lPool.GetPooledObject();
        Assert.False(lSecond.activeInHierarchy);
        lSecond.SetActive(true);
        Assert.Null(lPool.GetPooledObject());

        lPool.shouldExpand = true;
        Assert.False(lPool.GetPooledObject().activeInHierarchy);
        Assert.Equal(3, lPool.pooledObjects.Count);
    }

    [Fact]
    public void SimpleAgentFollowsMovingTarget()
    {
        GameObject lAgent = new GameObject("Agent");
        lAgent.AddComponent<NavMeshAgent>();
        Transform lTarget = new GameObject("Target").transform;
        lTarget.position = new Vector3(1f, 0f, 0f);
        lAgent.AddComponent<SimpleNavMeshAgent>().mTarget = lTarget;
        Steps(2, 0.5f);
        Assert.Equal(lTarget.position, lAgent.transform.position);

        lTarget.position = new Vector3(1f, 0f, 1f);
        Steps(2, 0.5f);
        Assert.Equal(lTarget.position, lAgent.transform.position);
    }

    [Fact]
    public void SpaceStepsAnimatorSpeed()
    {
        GameObject lObject = new GameObject("Guard");
        Animator lAnimator = lObject.AddComponent<Animator>();
        lObject.AddComponent<SpeedSetterTest>();
        List<int> lSpeeds = new List<int>();
        for (int i = 0; i < 3; ++i)
        {
            Engine.PressKey("space");
            Engine.Step(0.1f);
            lSpeeds.Add(lAnimator.GetInteger("Speed"));
        }
        Engine.Step(0.1f);
        lSpeeds.Add(lAnimator.GetInteger("Speed"));
        Assert.Equal(new[] { 1, 2, 0, 0 }, lSpeeds);
    }

    [Fact]
    public void DrawSphereEditorDrawsItsSphere()
    {
        DrawSphereEditor lEditor = new GameObject("Marker").AddComponent<DrawSphereEditor>();
        lEditor.transform.position = new Vector3(1f, 2f, 3f);
        lEditor.sphereColor = Color.red;
        lEditor.radius = 2f;
        string lOut = ConsoleOf(() => lEditor.gameObject.SendMessage("OnDrawGizmos"));
        Assert.Contains("sphere at (1.00, 2.00, 3.00) radius 2.00 RGBA(1.00, 0.00, 0.00, 1.00)", lOut);
    }
}
