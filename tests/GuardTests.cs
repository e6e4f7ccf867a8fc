using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GuardTests : SceneTest
{
    static readonly Vector3 kPointA = new Vector3(0f, 0f, 2f);
    static readonly Vector3 kPointB = new Vector3(2f, 0f, 0f);

    // a guard as a level holds it, after its first frame
    static GameObject Guard()
    {
        new GameObject("GameManager").AddComponent<GameManagerComponent>();
        GameObject lGuard = new GameObject("Guard");
        lGuard.AddComponent<NavMeshAgent>();
        lGuard.AddComponent<Animator>();
        lGuard.AddComponent<AIStateMachine>();
        lGuard.AddComponent<PatrolBehaviour>().mTargets = new[] { kPointA, kPointB }.Select(p =>
        {
            Transform lPoint = new GameObject("Point").transform;
            lPoint.position = p;
            return lPoint;
        }).ToArray();
        lGuard.AddComponent<SeekAndDestroyBehaviour>();
        Engine.Step(0.1f);
        return lGuard;
    }

    static Collider Sphere(Vector3 aPosition, bool aBothering)
    {
        GameObject lSphere = new GameObject("Sphere");
        lSphere.transform.position = aPosition;
        lSphere.AddComponent<SphereInfo>().bothering = aBothering;
        return lSphere.AddComponent<Collider>();
    }

    static void WalkUntil(System.Func<bool> aDone)
    {
        for (int i = 0; i < 200 && !aDone(); ++i)
        {
            Engine.Step(0.1f);
        }
    }

    [Fact]
    public void GuardPatrolsFromPointToPoint()
    {
        GameObject lGuard = Guard();
        PatrolBehaviour lPatrol = lGuard.GetComponent<PatrolBehaviour>();
        NavMeshAgent lAgent = lGuard.GetComponent<NavMeshAgent>();
        Assert.True(lPatrol.enabled);
        Assert.Equal(kPointB, lAgent.destination);

        Engine.Step(0.1f);
        Assert.Equal(lPatrol.mAnimatorSpeed, lGuard.GetComponent<Animator>().GetInteger("Speed"));
        Assert.Equal(lPatrol.mAgentSpeed, lAgent.speed);

        WalkUntil(() => lAgent.destination.Equals(kPointA));
        Assert.True(Vector3.Distance(kPointB, lGuard.transform.position) < BaseAIBehaviour.kReachDestinationEpsilon);
        Assert.Equal(kPointA, lAgent.destination);
    }

    [Fact]
    public void BotheringSphereSendsGuardThereThenBackToPatrol()
    {
        GameObject lGuard = Guard();
        PatrolBehaviour lPatrol = lGuard.GetComponent<PatrolBehaviour>();
        SeekAndDestroyBehaviour lSeek = lGuard.GetComponent<SeekAndDestroyBehaviour>();
        Vector3 lSoundAt = new Vector3(-1f, 0f, -1f);

        lGuard.SendMessage("OnTriggerEnter", Sphere(lSoundAt, true));
        Assert.True(lSeek.enabled);
        Assert.False(lPatrol.enabled);
        Assert.Equal(lSoundAt, lGuard.GetComponent<NavMeshAgent>().destination);

        WalkUntil(() => lPatrol.enabled);
        Assert.False(lSeek.enabled);
        Assert.True(Vector3.Distance(lSoundAt, lGuard.transform.position) < BaseAIBehaviour.kReachDestinationEpsilon);
    }

    [Fact]
    public void CalmSphereIsIgnoredAndNewBotheringOneRedirects()
    {
        GameObject lGuard = Guard();
        NavMeshAgent lAgent = lGuard.GetComponent<NavMeshAgent>();

        lGuard.SendMessage("OnTriggerEnter", Sphere(new Vector3(5f, 0f, 5f), false));
        Assert.True(lGuard.GetComponent<PatrolBehaviour>().enabled);
        Assert.Equal(kPointB, lAgent.destination);

        lGuard.SendMessage("OnTriggerEnter", Sphere(new Vector3(-3f, 0f, 0f), true));
        Engine.Step(0.1f);
        Vector3 lNewSound = new Vector3(0f, 0f, -3f);
        lGuard.SendMessage("OnTriggerEnter", Sphere(lNewSound, true));
        Assert.True(lGuard.GetComponent<SeekAndDestroyBehaviour>().enabled);
        Assert.Equal(lNewSound, lAgent.destination);
    }

    [Fact]
    public void StateMachineLogsEachMissingPart()
    {
        new GameObject("Guard").AddComponent<AIStateMachine>();
        string lErrors = ConsoleOf(() => Engine.Step(0.1f));
        Assert.Contains("PatrolBehaviour not found!!!", lErrors);
        Assert.Contains("SeekAndDestroyBehaviour not found!!!", lErrors);
        Assert.Contains("GameManagerComponent not found!!!", lErrors);
    }
}
