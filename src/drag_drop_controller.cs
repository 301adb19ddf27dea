/*
 * When Fire1 is pressed, casts a ray from this object's camera through the mouse position and
 * grabs the transform it hits, remembering its offset from the ray origin. While the button is
 * held, the grabbed object follows the ray origin plus that offset, and releasing the button drops
 * it.
 */
using UnityEngine;

public class drag_drop_controller : MonoBehaviour
{
	private Transform dragged_object;
	private Vector3 offSet;

	public drag_drop_controller ()
	{
	}

	public virtual void Update ()
	{
		var ray = camera.ScreenPointToRay (Input.mousePosition);
		
		if (Input.GetButtonDown ("Fire1")) {
			if (!dragged_object) {
				var hit = new RaycastHit ();
				if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
					dragged_object = hit.transform;
					offSet = (dragged_object.position - ray.origin);
				}
			}
		} 
		else if (Input.GetButtonUp ("Fire1")) {
			dragged_object = null;
		}
		
		if (dragged_object) {
			// Only x and z follow the pointer, so the object slides at its current height.
			dragged_object.position = new Vector3 (ray.origin.x + offSet.x, dragged_object.position.y, ray.origin.z + offSet.z);
		}
	}

	public virtual void Main ()
	{
	}

}
