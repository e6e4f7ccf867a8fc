using UnityEngine;

public class Growing : MonoBehaviour
{
    // Introduces the danger element in the first level. It's an object that
    // appears and grows progressively changing its scale in the X,Y,Z axes.
    // When the object reaches a given maximum scale, it disappears. You can
    // either attach this to an (inactive) empty game object that spawns
    // approaching the player, or attach it to a prefab that an empty game
    // object does (this is used in each platform that appears in the first
    // level).
    

    [Range(0.0f, 10.0f)]
    public float speed;
    public float maxScale;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scale grows by speed units per second on every axis. With speed 2 and maxScale 3,
        // growing from 1 to past 6 takes 2.5 s.
        transform.localScale += new Vector3(speed, speed, speed) * 
            Time.deltaTime;

        // Destroy and replace to its original scale if max scale reached.
        // Strange scale is due to some rescaling in a certain obstacles, an
        // indeed not worth it to create different scripts.
        if (transform.localScale.x > maxScale * 2.0f)
        {
            // Deactivating stops Update. The reset to unit scale means the next activation grows
            // from 1 again.
            gameObject.SetActive(false);
            transform.localScale = Vector3.one;
        }
    }

    // Simple visual effect that helps the player to know where the danger 
    // comes from. Not sure it is worth it.
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        // Half the x scale matches the 0.5 radius of a unit sphere at scale 1.
        Gizmos.DrawWireSphere(transform.position, transform.localScale.x * 0.5f);
    }
}
