/*
 * Each frame turns the camera toward target, then pins its local x to -2 and its world height to
 * 0.84, leaving the remaining axes unchanged.
 */
using UnityEngine;

public class main_camera : MonoBehaviour
{
	public GameObject target;

	public main_camera ()
	{
	}

	public virtual void Update ()
	{
		transform.LookAt (target.transform.position);
		
		transform.localPosition = new Vector3 (-2, transform.localPosition.y, transform.localPosition.z);
		transform.position = new Vector3 (transform.position.x, 0.84f, transform.position.z);
	}

	public virtual void Main ()
	{
	}

}
