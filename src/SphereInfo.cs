using UnityEngine;

// On a sound sphere: whether guards that hear it go to look.
public class SphereInfo : MonoBehaviour
{
    public bool bothering;
}
