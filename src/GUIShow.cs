using UnityEngine;
using UnityEngine.UI;

public class GUIShow : MonoBehaviour {

    // Shows an image in the screen for a given amount of time (provided by player)
    // when the game object to which this is attached triggers an interac table.
    // The object must have a trigger collider, a rigidbody, and obviously this script!

    [SerializeField]
    private Image customImage;
    public float timeout;

    private bool shown;
    private float t0;

	// Use this for initialization
	void Start () {
        shown = false;
	}

    private void OnTriggerEnter(Collider other)
    {
        // shown is never cleared, so each trigger shows its image only once, and only for
        // colliders tagged Player.
        if (!shown && other.CompareTag("Player"))
        {
            Debug.Log("Showing ");
            customImage.enabled = true;
            t0 = Time.time;
            shown = true;
        }
    }

    // Update is called once per frame
    void Update () {
        if (shown)
        {
            // With timeout 3, the image hides once more than 3 seconds have passed since the
            // trigger.
            if (Time.time - t0 > timeout)
            {
                Debug.Log("Timetoua reached");
                customImage.enabled = false;
            }
        }
	}
}
