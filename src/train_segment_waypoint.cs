using UnityEngine;
using System.Collections;

/// <summary>
/// A wagon that follows its own waypoint tag, "waypoint_02" or "waypoint_03" by type, and speeds up
/// when close to next_segment.
/// </summary>
[System.Serializable]
public  class train_segment_waypoint : MonoBehaviour {
	public GameObject current_target;

	public GameObject next_segment;

	//MOVEMENT
	public float speed_forward = 1.0f;
	public float speed_multiplier = 1.25f;
	public float turn_time = 1.0f;
	public float cut_off_distance = 1.0f;
	public float distance_to_keep = 1.0f; //if they get this close to the next_segment they will start going at a faster speed.
	 
	//waypoint reset state stuff
	private Vector3 starting_position;
	private Vector3 starting_rotation;
	private Quaternion starting_quaternions;

	public GameObject wagon_waypoint_prefab;
	
	public int type = 2; //2 or 3

	//START
	 public void  Start (){
		starting_position = transform.position;
		// Read in world space but restored through localEulerAngles; this matches only while the
		// wagon has no rotated parent.
		starting_rotation = transform.eulerAngles; //not localEulerAngles
		starting_quaternions = transform.rotation;

		//make sure we don't create the extra waypoint if we are waypoint type 3
		if(type == 3)
			return;
		//every instance creates one instance of its prefab
		//it is placed on my initial location, which should never move
		Instantiate(wagon_waypoint_prefab, transform.position, transform.rotation);
	}

	//UPDATE
	public void  Update (){ 

		if (gui.state == "train_go") {
			if(current_target == null) {
				current_target = find_closest_waypoint();
			} else if(current_target.tag == "waypoint_inactive") {
				current_target = find_closest_waypoint();
			} else if (Vector3.Distance(gameObject.transform.position, current_target.transform.position) <= cut_off_distance ){
				//stop looking at the next waypoint when we reach it
			} else if (train_locomotive.train_is_moving == false){
				return;
			} else {
				iTween.LookTo(gameObject,current_target.transform.position, turn_time);
		
				if(Vector3.Distance(gameObject.transform.position, next_segment.transform.position) < distance_to_keep)
					transform.Translate(Vector3.forward *  Time.deltaTime * speed_forward * speed_multiplier);
				else
					transform.Translate(Vector3.forward *  Time.deltaTime * speed_forward);
			} 
		} else if (gui.state == "in_game") {
			current_target = null;
			transform.rotation = starting_quaternions;
			// Starts a coroutine every frame in "in_game"; has_reset lets only the first of them
			// act.
			StartCoroutine (reset_basics());
		} else if (gui.state == "reset") {
			current_target = null;
			transform.rotation = starting_quaternions;

			if(type == 3)
				return;
			//have exactly one instance of yourself on your starting location
			if(!placing_start_waypoint)
				StartCoroutine(create_start_waypoint());
		}
	}

	private bool has_reset = false;
	public virtual IEnumerator  reset_basics (){
		if (has_reset)
			yield break; 
		has_reset = true; 
		yield return new WaitForSeconds (0.25f);
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation;  
		transform.rotation = starting_quaternions;
	}
	
	private int counter = 0;
	
	 public void  FixedUpdate (){ 
		if(type == 3)
			return;
		if(gui.state != "train_go")
			return;
		if (train_locomotive.train_is_moving == false)
			return;
		// Type 2 leaves trail markers every 16th physics step, the same way the locomotive does.
		if(counter >= 15) {
			Instantiate(wagon_waypoint_prefab, transform.position, transform.rotation);
			counter = 0;
		}else {
			counter ++;
		}
	}
	 
	private bool placing_start_waypoint = false;
	public virtual IEnumerator  create_start_waypoint (){
		placing_start_waypoint = true;
		yield return null;
		yield return null;
		Instantiate(wagon_waypoint_prefab, transform.position, transform.rotation);
		placing_start_waypoint = false;
		
	} 

	 /// <summary>
	 /// Restores the start pose several times across frames; unlike the locomotive, it never sets
	 /// is_resetting.
	 /// </summary>
	 public virtual IEnumerator  reset_train (){
		//move myself to the starting position
		current_target = null;
		rigidbody.freezeRotation = true;
		has_reset = false;
		current_target = null;
		yield return null;
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation; 
		
		//yield on nothing to keep the scene up to date
		yield return null;
		//in case we got moved earlier, re-reset our position
		if(gui.state != "in_game" && gui.state != "reset") {
			rigidbody.freezeRotation = false;
			yield break;
		}
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation;
		yield return new WaitForSeconds(0.2f);
		current_target = null;
		//acquire a new target
		current_target = find_closest_waypoint();
		if(gui.state != "in_game" && gui.state != "reset") {
			rigidbody.freezeRotation = false;
			yield break;
		}
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation;
		rigidbody.freezeRotation = false;
	}

	 /// <summary>
	 /// For any type other than 2 or 3, gos stays null and the loop throws.
	 /// </summary>
	 public virtual GameObject  find_closest_waypoint (){
		GameObject[] gos = null;
		if(type == 2) {
			gos = GameObject.FindGameObjectsWithTag("waypoint_02");
		} else if (type == 3) {
			gos = GameObject.FindGameObjectsWithTag("waypoint_03");
		}
		
		GameObject closest = null;
		var distance = Mathf.Infinity;
		var position = transform.position;
		
		foreach (GameObject go in gos) {
			var diff = (go.transform.position - position);
			var curDistance = diff.sqrMagnitude;
			if (curDistance < distance) {
				closest = go;
				distance = curDistance;
			}
		}
		return closest;
	}
}
