using UnityEngine;
using UnityEngine.AI;

public class PatrolBehaviour : BaseAIBehaviour
{
    public Transform[] mTargets;

    int mCurrentPatrolPointIdx;

    private void OnEnable()
    {
        mAgent = GetComponent<NavMeshAgent>();
        SetNewDestination();
    }

    private void Update()
    { 
        if (IsDestinationReached())
        {
            SetNewDestination();
        }
        UpdateSpeed();
    }

    private void OnTriggerEnter(Collider other)
    {
        // Unity sends trigger events to disabled scripts too, so this keeps patrol from reacting
        // while seeking.
        if (!enabled)
        {
            return;
        }
        SphereInfo lSphereInfo = other.GetComponent<SphereInfo>();
        if (lSphereInfo && lSphereInfo.bothering)
        {
            // Set the target before switching, because the seeking behaviour reads it in its
            // OnEnable.
            mAIStateMachine.mSoundTarget = other.transform;
            mAIStateMachine.ChangeStateTo(AIStateMachine.ESMState.eSeeking);
        }
    }

    private void SetNewDestination()
    {
        if (!enabled || mTargets.Length == 0)
        {
            return;
        }
        UpdateRandomPatrolPoint();
        // send agent to destination
        mAgent.SetDestination(mTargets[mCurrentPatrolPointIdx].position);
    }

    private void UpdateRandomPatrolPoint()
    {
        if (mTargets.Length == 0)
        {
            return;
        }
        // next random patrol point (make sure that next number is different than the current)
        int lNextIdx = Random.Range(0, mTargets.Length);
        // The int overload excludes the max, giving 0 to Length-1; a repeat moves to the next
        // index with wrap-around, so one target stays at 0.
        mCurrentPatrolPointIdx = lNextIdx == mCurrentPatrolPointIdx ? (lNextIdx + 1) % mTargets.Length : lNextIdx;
    }

    public void OnDrawGizmos()
    {
        // if I am not enabled, return
        // ...or if I dont have a nav mesh agent, return
        if (!enabled || !mAgent)
        {
            return;
        }
        // green color
        Gizmos.color = Color.green;
        // sphere
        Gizmos.DrawSphere(mTargets[mCurrentPatrolPointIdx].position, kGizmoRadius);
    }
}
