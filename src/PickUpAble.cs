using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PickUpAble : Interactuable
{

    // Stuff that can be picked up with E key and thrown with LeftArrow key
    // The script also considers what happens when the object thrown hits a
    // wall

    public bool thrown;
    public GameObject rubble;
    public string displayText = "Press E to pick up.";
    
    private int nRubble;
    private float rubbleSize = 0.25f;


    // Start is called before the first frame update
    void Start()
    {
        nRubble = 2;
        thrown = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collision counts, so nothing happens unless thrown has been set elsewhere.
    /// </summary>
    void OnCollisionEnter()
    {
        if (thrown)
        {
            // If thrown and collided, display nRubble rubble objects close
            // to the object position
            for (int i = 0; i < nRubble; i++)
            {
                // Random.value is in [0, 1], so each piece lands up to 1 unit from the object,
                // only toward positive x, y and z.
                Vector3 position = new Vector3(Random.value, 
                    Random.value, 
                    Random.value);
                position += transform.position;
                GameObject piece = Instantiate(rubble, position, transform.rotation);                
                // Each piece lasts 3 to 5 seconds. The coroutine runs on this object, so the
                // object has to outlive it.
                StartCoroutine(DestroyRubble(piece, 3.0f + 2.0f *Random.value));                
            }
            // Play disappearing sound
            GetComponent<SoundGenerator>().Play();

            // Make it visually disappear (add any change you need. Lights off,
            // reduce sound, etc...
            GetComponent<MeshRenderer>().enabled = false;
            // The object is hidden and its collider disabled rather than destroyed at once. This
            // stops further hits from spawning more rubble while the sound and the rubble
            // coroutines finish.
            GetComponent<Collider>().enabled = false;
            // The string must match the method name. The 5 s delay matches the longest rubble
            // lifetime.
            Invoke("DestroyThis", 5.0f);
        }
        
    }

    void DestroyThis()
    {
        // Invoked function from above
        Destroy(this.gameObject);
    }


    IEnumerator DestroyRubble(GameObject piece, float delayTime)
    {
        // Destroys rubble objects when needed
        yield return new WaitForSeconds(delayTime);
        Destroy(piece);
    }
}
