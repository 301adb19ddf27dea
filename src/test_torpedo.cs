/*
 * Once home is 1, the torpedo faces a_target and moves forward at speed units per second each
 * frame. Entering any trigger removes it and spawns explosion where it was.
 */
using UnityEngine;
using System.Collections;

public class test_torpedo : MonoBehaviour
{
	public float speed;
	public Transform a_target;
	public Transform explosion;
	
	public int home;

	public test_torpedo ()
	{
		speed = 10;
	}

	public virtual void Update ()
	{
		if (home == 1) {
			transform.LookAt (a_target);
			transform.Translate (0, 0, speed * Time.deltaTime);	
		}
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		// Destroy takes effect at the end of the frame, so the transform is still readable for the
		// Instantiate call that follows.
		Destroy (gameObject);
		Instantiate (explosion, transform.position, transform.rotation);
	}

	/// <summary>
	/// When run as a coroutine, waits 0.25 seconds before homing is switched on.
	/// </summary>
	public virtual IEnumerator  Main ()
	{
		yield return new WaitForSeconds (0.25f);
		home = 1;
	}

}
