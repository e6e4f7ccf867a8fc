// A stand-in for the Unity engine, which can't run here: an agent with no navmesh, which walks in a
// straight line.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        bool mHasDestination;

        public Vector3 destination { get; private set; }
        public float speed = 3.5f;
        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 aTarget)
        {
            destination = aTarget;
            mHasDestination = true;
            return true;
        }

        // Each frame: speed × deltaTime toward the destination, never past it.
        void Update()
        {
            if (!mHasDestination)
            {
                return;
            }
            Vector3 lToTarget = destination - transform.position;
            float lMaxStep = speed * Time.deltaTime;
            Vector3 lStep = lToTarget.magnitude > lMaxStep ? lToTarget * (lMaxStep / lToTarget.magnitude) : lToTarget;
            transform.position += lStep;
            velocity = lStep * (1f / Time.deltaTime);
        }
    }
}
