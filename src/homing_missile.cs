/*
 * Drives forward at drivespeed units per second and turns toward target by a fraction of deltaTime
 * times damping each frame. A Fire1 click raycasts from the main camera and makes whatever it hits
 * the new target.
 */
using UnityEngine;

public class homing_missile : MonoBehaviour
{
	public Transform target;
	public float damping;
	public int drivespeed;

	public homing_missile ()
	{
		damping = 1.0f;
		drivespeed = 15;
	}

	public virtual void Update ()
	{
		transform.Translate (Vector3.forward * Time.deltaTime * drivespeed);
		
		// target must already be set, because this reads its position every frame.
		Quaternion rot = Quaternion.LookRotation (target.position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * damping);
		
		
		if (Input.GetButtonDown ("Fire1")) {
			Ray ray = Camera.mainCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit)) {
				print ("HIT SOMETHING");
				target = hit.transform;
			}
		}
	}

	public virtual void Main ()
	{
	}

}
