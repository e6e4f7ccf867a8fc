/*
 * Cycles the Animator's integer Speed parameter through 0, 1, 2 and back to 0 each time space is
 * pressed.
 */
using UnityEngine;

public class SpeedSetterTest : MonoBehaviour
{
    Animator mAnimator;

    // Use this for initialization
    private void Start ()
    {
        mAnimator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	private void Update ()
    {
        if (Input.GetKeyDown("space"))
        {
            int lSpeed = mAnimator.GetInteger("Speed");
            // Values outside 0 to 2 match no branch, so the parameter stays unchanged.
            if (lSpeed == 0)
            {
                mAnimator.SetInteger("Speed", 1);
            }
            else if (lSpeed == 1)
            {
                mAnimator.SetInteger("Speed", 2);
            }
            else if (lSpeed == 2)
            {
                mAnimator.SetInteger("Speed", 0);
            }
        }	
	}
}
