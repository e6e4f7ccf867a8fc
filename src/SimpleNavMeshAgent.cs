/*
 * Re-sends mTarget's position to the NavMeshAgent every frame, so the agent follows a moving
 * target.
 */
using UnityEngine;
using UnityEngine.AI;

public class SimpleNavMeshAgent : MonoBehaviour {
    public Transform mTarget;

    NavMeshAgent mAgent;

    private void Start()
    {
        mAgent = GetComponent<NavMeshAgent>();
    }

    void Update () {
        mAgent.SetDestination(mTarget.position);
	}
}
