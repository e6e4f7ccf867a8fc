/*
 * Drives the agent toward the sound target stored on the AIStateMachine. When enabled it heads
 * there, a trigger from a bothering sphere retargets it, and on arrival it hands control back to
 * patrolling through the state machine. Each frame it also syncs animator and agent speed through
 * the base class.
 */
using UnityEngine;
using UnityEngine.AI;

public class SeekAndDestroyBehaviour : BaseAIBehaviour
{
    private void OnEnable()
    {
        mAgent = GetComponent<NavMeshAgent>();
        // Relies on mSoundTarget having been set before the state machine enables this behaviour,
        // as PatrolBehaviour does.
        SetNewDestination(mAIStateMachine.mSoundTarget);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!enabled)
        {
            return;
        }
        SphereInfo lSphereInfo = other.GetComponent<SphereInfo>();
        if (lSphereInfo && lSphereInfo.bothering)
        {
            mAIStateMachine.mSoundTarget = other.transform;
            SetNewDestination(mAIStateMachine.mSoundTarget);
        }
    }

    // send agent to destination
    public bool SetNewDestination(Transform aTransform)
    {
        mAgent.SetDestination(aTransform.position);
        return true;
    }

    private void Update()
    {
        if (IsDestinationReached())
        {
            mAIStateMachine.ChangeStateTo(AIStateMachine.ESMState.ePatrolling);
        }
        UpdateSpeed();
    }

    public void OnDrawGizmos()
    {
        // if I am not enabled, return
        // ...or if I dont have a nav mesh agent, return
        if (!enabled || !mAgent)
        {
            return;
        }
        // red color
        Gizmos.color = Color.red;
        // sphere
        Gizmos.DrawSphere(mAgent.destination, kGizmoRadius);
    }
}
