/*
 * Moves forward at speed units per second every frame. Start waits one second, turns the torpedo
 * once to face current_target without steering after that, then waits self_destruct_delay seconds
 * and runs self_destruct. Touching a defence_target trigger also runs self_destruct.
 */
using UnityEngine;
using System.Collections;

public class torpedo_enemy_homing_to_target : MonoBehaviour
{
	public Transform current_target;
	public Vector3 test_vector;
	public Transform explosion;
	public float speed;
	public float self_destruct_delay;

	public torpedo_enemy_homing_to_target ()
	{
		test_vector = new Vector3 (0, 0, 0);
		speed = 50;
		self_destruct_delay = 10;
	}

	public virtual IEnumerator  Start ()
	{
		yield return new WaitForSeconds (1);
		transform.LookAt (current_target.transform.position);
		yield return new WaitForSeconds (self_destruct_delay);
		StartCoroutine (self_destruct ());
		
		yield break;
	}

	public virtual void Update ()
	{
		transform.Translate (0, 0, speed * Time.deltaTime);
	}

	public virtual IEnumerator  self_destruct ()
	{
		// A disabled renderer marks a self-destruct already under way, so a second call returns
		// here and spawns no second explosion.
		if (!renderer.enabled)
			yield break;
		Instantiate (explosion, transform.position, transform.rotation);
		// The hidden torpedo keeps moving for one more second before Destroy removes it.
		renderer.enabled = false;
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
		yield break;
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("defence_target"))
			StartCoroutine (self_destruct ());
	}

	public virtual void Main ()
	{
	}

}
