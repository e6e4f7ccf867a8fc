/*
 * Shared base for the AI movement behaviours. Each one starts disabled and caches its
 * NavMeshAgent, the AIStateMachine and the Animator. Subclasses call its helpers every frame:
 * arrival is judged on the horizontal plane only, and the animator's integer speed follows whether
 * the agent is moving.
 */
using UnityEngine;
using UnityEngine.AI;

public abstract class BaseAIBehaviour : MonoBehaviour {

    public const float kReachDestinationEpsilon = 0.05f;
    public const float kGizmoRadius = 1f;

    protected NavMeshAgent mAgent;
    protected AIStateMachine mAIStateMachine;
    protected Animator mAnimator;

    public int mAnimatorSpeed = 1;
    public float mAgentSpeed = 2f;

    protected string kPlayerTag = "Player";
    string kAnimatorSpeedStr = "Speed";

    // Use this for initialization
    void Awake()
    {
        // Starts disabled; the state machine turns a behaviour on through ChangeStateTo.
        enabled = false;
        mAgent = GetComponent<NavMeshAgent>();
        mAIStateMachine = GetComponent<AIStateMachine>();
        mAnimator = GetComponent<Animator>();
    }

    protected bool IsDestinationReached()
    {
        // do ignore Y component
        Vector3 lPos = new Vector3(transform.position.x, 0, transform.position.z);
        // Y is dropped so a height gap doesn't block arrival, e.g. (1,0,1) and (1.03,2,1) are 0.03
        // apart, under the epsilon.
        Vector3 lTarget = new Vector3(mAgent.destination.x, 0, mAgent.destination.z);
        float lDistance = Vector3.Distance(lPos, lTarget);
        // check the distance to the destination point (using the epsilon)
        return lDistance < kReachDestinationEpsilon;
    }

    protected void SetAnimatorSpeed(int aSpeed)
    {
        mAnimator.SetInteger(kAnimatorSpeedStr, aSpeed);
    }

    protected bool IsAgentStopped()
    {
        return mAgent.velocity.sqrMagnitude == 0.0f;
    }

    protected void UpdateSpeed()
    {
        if (IsAgentStopped())
        {
            SetAnimatorSpeed(0);
        }
        else
        {
            SetAnimatorSpeed(mAnimatorSpeed);
            mAgent.speed = mAgentSpeed;
        }
    }
}
