using UnityEngine;

/// <summary>
/// Runs in edit mode as well, so the gizmo appears without entering Play mode.
/// </summary>
[ExecuteInEditMode]
public class DrawSphereEditor : MonoBehaviour
{
	// Editor script to draw a colored sphere

	public Color sphereColor;
	public float radius;

	/// <summary>
	/// Drawn only in the Scene view. The radius is in world units and ignores the object's scale.
	/// </summary>
	private void OnDrawGizmos()
	{
		Gizmos.color = sphereColor;
		Gizmos.DrawSphere(transform.position, radius);
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
