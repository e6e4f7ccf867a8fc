using UnityEngine;

/// <summary>
/// Common base for PickUpAble and Toggeable, which declare their own Start and Update.
/// </summary>
public class Interactuable : MonoBehaviour
{
    // To be overridden
    void Start()
    {

    }

    // To be overridden
    void Update()
    {

    }
}
