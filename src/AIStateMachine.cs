using UnityEngine;

/// <summary>
/// Drives a guard by enabling the behaviour component of the current state; idle and attacking have
/// no component.
/// </summary>
public class AIStateMachine : MonoBehaviour
{
    public enum ESMState
    {
        eIdle,
        ePatrolling,
        eSeeking,
        eAttacking,
    }

    // member variables
    ESMState mCurrentState;
    // we'll use our controllers for each state
    PatrolBehaviour mPatrolBehaviour;
    SeekAndDestroyBehaviour mSeekAndDestroyBehaviour;
    // reference to the GameManager
    GameManagerComponent mGameManager;

    // reference to sound target
    public Transform mSoundTarget;

    // Use this for initialization
    private void Start ()
    {
        // Starting idle lets the first Update switch to patrolling, after every behaviour's Awake
        // has disabled itself.
        mCurrentState = ESMState.eIdle;
        mPatrolBehaviour = GetComponent<PatrolBehaviour>();
        if (!mPatrolBehaviour)
        {
            Debug.LogError("PatrolBehaviour not found!!!");
        }
        mSeekAndDestroyBehaviour = GetComponent<SeekAndDestroyBehaviour>();
        if (!mSeekAndDestroyBehaviour)
        {
            Debug.LogError("SeekAndDestroyBehaviour not found!!!");
        }
        mGameManager = GameObject.FindObjectOfType<GameManagerComponent>();
        if (!mGameManager)
        {
            Debug.LogError("GameManagerComponent not found!!!");
        }
    }

    // Update is called once per frame
    private void Update ()
        {
        switch (mCurrentState)
        {
            case ESMState.eIdle:
                ChangeStateTo(ESMState.ePatrolling);
                break;
            case ESMState.ePatrolling:
                break;
            case ESMState.eSeeking:
                break;
            case ESMState.eAttacking:
                break;
        }
    }

    // public function that returns the GameManagerComponent (can be used by other controllers to access variables)
    public GameManagerComponent GetGameManager()
    {
        return mGameManager;
    }

    // changes the state to the supplied one
    public void ChangeStateTo(ESMState aState)
    {
        // Disable the old behaviour before enabling the new one so only one steers the agent;
        // re-entering the same state re-runs its OnEnable.
        SetStateEnabled(mCurrentState, false);
        // Enabling seeking reads mSoundTarget at once, so it must be set before this call.
        SetStateEnabled(aState, true);
    }

    // enables or disables each state controller according to the supplied state
    private void SetStateEnabled(ESMState aState, bool aEnable)
    {
        switch (aState)
        {
            case ESMState.eIdle:
                break;
            case ESMState.ePatrolling:
                mPatrolBehaviour.enabled = aEnable;
                break;
            case ESMState.eSeeking:
                mSeekAndDestroyBehaviour.enabled = aEnable;
                break;
            case ESMState.eAttacking:
                break;
            default:
                Debug.LogError("[AIStateMachine::SetState] Invalid state " + aState);
                break;
        }
        if (aEnable)
        {
            // The state is recorded only on enable, so the disabling call never changes it.
            mCurrentState = aState;
        }
    }
}
