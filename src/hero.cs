/*
 * Each frame moves the character along local x at move_speed, rises at jump_speed while Jump is
 * held, and otherwise falls at fall_speed unless grounded. The trigger callbacks keep grounded
 * true while a ground-tagged collider is touching and false once it leaves.
 */
using UnityEngine;

public class hero : MonoBehaviour
{
	public float move_speed;
	public float jump_time;
	public float jump_speed;
	public float fall_speed;
	public bool grounded;
	[System.NonSerialized]
	public static int distance;
	public bool recently_jumped;

	public hero ()
	{
		move_speed = 5;
		jump_time = 1;
		jump_speed = 5;
		fall_speed = 5;
	}

	public virtual void Update ()
	{
		run ();
		
		if (Input.GetButton ("Jump"))
			jump ();
		else if (!grounded)
			grav_fall ();
	}

	public virtual void run ()
	{
		transform.Translate (move_speed * Time.deltaTime, 0, 0);
		// This counts frames rather than units travelled, and because it is static all instances
		// share one counter.
		distance++;
	}

	public virtual void grav_fall ()
	{
		transform.Translate (0, -fall_speed * Time.deltaTime, 0);
	}

	public virtual void jump ()
	{
		transform.Translate (0, jump_speed * Time.deltaTime, 0);
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("ground"))
			grounded = true;
	}

	public virtual void OnTriggerStay (Collider other)
	{
		if (other.CompareTag ("ground"))
			grounded = true;
	}

	public virtual void OnTriggerExit (Collider other)
	{
		if (other.CompareTag ("ground"))
			grounded = false;
	}

	public virtual void Main ()
	{
	}

}
