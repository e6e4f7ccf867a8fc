using UnityEngine;

// The level's game manager, which each guard's AIStateMachine finds in the scene.
public class GameManagerComponent : MonoBehaviour
{
}
