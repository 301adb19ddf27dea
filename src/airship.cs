/*
 * Flies a ship forward at a constant speed, yaws it with the Horizontal axis and fires four
 * cannonballs while Jump is held. Firing is throttled by the shared can_fire flag, which the
 * fire_cannon coroutine clears and later restores. Every frame Update picks the nearest
 * enemy-tagged object and has target_guns aim the four launch points at it within a yaw window.
 * After that, Update rolls the ship toward the steering input, lets it roll back when there is no
 * input, limits roll to ±30 degrees and zeroes pitch.
 */
using UnityEngine;
using System.Collections;

public class airship : MonoBehaviour
{
	public float speed_forward;
	public float speed_rotate;
	public float reload_time;
	public float target_angle;
	public float targeting_distance;
	
	public GameObject cannonball;
	
	public Transform launch_point_01;
	public Transform launch_point_02;
	public Transform launch_point_03;
	public Transform launch_point_04;
	
	/// <summary>
	/// False while a volley is reloading; every fire_cannon call that starts in that time returns
	/// at once.
	/// </summary>
	private bool can_fire;
	
	/// <summary>
	/// Refreshed every frame by find_closest_enemy, and null when no enemy-tagged object exists.
	/// </summary>
	private GameObject target;
	
	/// <summary>
	/// Roll rate in degrees per second while steering; bank_back is the rate for rolling back to
	/// level.
	/// </summary>
	public float bank;
	public float bank_back;

	public airship ()
	{
		speed_forward = 20;
		speed_rotate = 20;
		reload_time = 0.5f;
		target_angle = 22.5f;
		targeting_distance = 10;
		can_fire = true;
		bank = 10;
		bank_back = 15;
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		transform.Translate (Vector3.forward * speed_forward * Time.deltaTime);
		// Yaw rate is speed_rotate degrees per second at full input; for example, axis 1 with
		// speed 20 turns 20 degrees per second.
		transform.Rotate (Vector3.up * Input.GetAxis ("Horizontal") * speed_rotate * Time.deltaTime);
		
		// A new coroutine starts on every frame Jump is held, but can_fire lets only one volley
		// through per reload.
		if (Input.GetButton ("Jump"))
			StartCoroutine (fire_cannon ());
		
	
		target = find_closest_enemy ();
		
		target_guns ();
		
		
		
		// Steering adds or takes bank degrees of roll per second.
		if (Input.GetAxis ("Horizontal") > 0) {
			transform.localEulerAngles = transform.localEulerAngles + new Vector3 (0, 0, bank * Time.deltaTime);
		} 
		else if (Input.GetAxis ("Horizontal") < 0) {
			transform.localEulerAngles = transform.localEulerAngles - new Vector3 (0, 0, bank * Time.deltaTime);
		} 
		else if (Input.GetAxis ("Horizontal") == 0) {
			// Euler z comes back in 0..360, so values under 180 are stepped down toward 0 and
			// values over 180 are stepped up toward 360; exactly 0 or 180 is left as is.
			if (transform.localEulerAngles.z > 0 && (transform.localEulerAngles.z < 180)) {
				transform.localEulerAngles = transform.localEulerAngles - new Vector3 (0, 0, bank_back * Time.deltaTime);
			} else if (transform.localEulerAngles.z > 180 && (transform.localEulerAngles.z < 360)) {
				transform.localEulerAngles = transform.localEulerAngles + new Vector3 (0, 0, bank_back * Time.deltaTime);	
			}
		}
		
		//USED TO CLAMP THE TRANSFORMS IN Z
		float bank_angle = transform.localEulerAngles.z;
		// Maps z to a signed angle so the limits can be compared: 340 becomes -20, and 320 becomes
		// -40, which is then set to -30.
		if (bank_angle > 180)
			bank_angle -= 360;
		if (bank_angle >= 30) {
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 30);
		}
		if (bank_angle <= -30) {
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, -30);
		}		
		
		
		// Pitch is forced to zero each frame; yaw and the limited roll are kept.
		transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, transform.localEulerAngles.z);
	
	
	}

	/// <summary>
	/// A coroutine that spawns one cannonball at each launch point's position and rotation, then
	/// blocks further volleys for reload_time seconds.
	/// </summary>
	public virtual IEnumerator  fire_cannon ()
	{
		if (!can_fire)
			yield break;
		can_fire = false;
		
		Instantiate (cannonball, launch_point_01.transform.position, launch_point_01.transform.rotation);
		Instantiate (cannonball, launch_point_02.transform.position, launch_point_02.transform.rotation);
		Instantiate (cannonball, launch_point_03.transform.position, launch_point_03.transform.rotation);
		Instantiate (cannonball, launch_point_04.transform.position, launch_point_04.transform.rotation);
		
		// With reload_time 0.5, holding Jump fires at most four balls every half second.
		yield return new WaitForSeconds (reload_time);
		
		can_fire = true;
		
		yield break;
	}

	public virtual void target_guns ()
	{
        if (target == null)
			return;
			
		// Targets farther than targeting_distance leave the launch points in their last
		// orientation.
		if (Vector3.Distance (transform.position, target.transform.position) > targeting_distance) 
			return;
		
		launch_point_01.transform.LookAt (target.transform.position);
		launch_point_02.transform.LookAt (target.transform.position);
		launch_point_03.transform.LookAt (target.transform.position);
		launch_point_04.transform.LookAt (target.transform.position);

		//target_angle = limit the maximum angle the turret can turn, 
		//used to limit turning capability to the directions it is facing instead of all directions
		target_angle = Mathf.Clamp (target_angle, 1, 89);
		
		//clamps the angles in the y, any angle below 180
        if (launch_point_01.transform.localEulerAngles.y < 180 && launch_point_01.transform.localEulerAngles.y > 0) {
			launch_point_01.transform.localEulerAngles = new Vector3 (launch_point_01.transform.localEulerAngles.x, Mathf.Clamp (launch_point_01.transform.localEulerAngles.y, 90 - target_angle, 90 + target_angle), launch_point_01.transform.localEulerAngles.z);
			launch_point_02.transform.localEulerAngles = new Vector3 (launch_point_02.transform.localEulerAngles.x, Mathf.Clamp (launch_point_02.transform.localEulerAngles.y, 90 - target_angle, 90 + target_angle), launch_point_02.transform.localEulerAngles.z);
			launch_point_03.transform.localEulerAngles = new Vector3 (launch_point_03.transform.localEulerAngles.x, Mathf.Clamp (launch_point_03.transform.localEulerAngles.y, 90 - target_angle, 90 + target_angle), launch_point_03.transform.localEulerAngles.z);
			launch_point_04.transform.localEulerAngles = new Vector3 (launch_point_04.transform.localEulerAngles.x, Mathf.Clamp (launch_point_04.transform.localEulerAngles.y, 90 - target_angle, 90 + target_angle), launch_point_04.transform.localEulerAngles.z);
        }
		//clamps the angles in the y, any angle above 180
        else {
			launch_point_01.transform.localEulerAngles = new Vector3 (launch_point_01.transform.localEulerAngles.x, Mathf.Clamp (launch_point_01.transform.localEulerAngles.y, 270 - target_angle, 270 + target_angle), launch_point_01.transform.localEulerAngles.z);
			launch_point_02.transform.localEulerAngles = new Vector3 (launch_point_02.transform.localEulerAngles.x, Mathf.Clamp (launch_point_02.transform.localEulerAngles.y, 270 - target_angle, 270 + target_angle), launch_point_02.transform.localEulerAngles.z);
			launch_point_03.transform.localEulerAngles = new Vector3 (launch_point_03.transform.localEulerAngles.x, Mathf.Clamp (launch_point_03.transform.localEulerAngles.y, 270 - target_angle, 270 + target_angle), launch_point_03.transform.localEulerAngles.z);
			launch_point_04.transform.localEulerAngles = new Vector3 (launch_point_04.transform.localEulerAngles.x, Mathf.Clamp (launch_point_04.transform.localEulerAngles.y, 270 - target_angle, 270 + target_angle), launch_point_04.transform.localEulerAngles.z);        	
        }
		
	}

	/// <summary>
	/// Scans all objects tagged enemy and returns the nearest one, or null if there are none; on
	/// ties the first one found is kept.
	/// </summary>
	public virtual GameObject find_closest_enemy ()
	{
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag ("enemy");
		GameObject closest;
		
		closest = null;
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach (GameObject go in gos) {
			Vector3 diff = (go.transform.position - position);
			// Squared distance orders objects the same way as true distance and needs no square
			// root.
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance) {
				closest = go;
				distance = curDistance;	
			}
		}
		
		return closest;
	}

	public virtual void Main ()
	{
	}

}
