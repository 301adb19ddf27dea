/*
 * Moves the lead train car from waypoint to waypoint according to the shared string gui.state. In
 * "train_go", Update steers toward the nearest object tagged "waypoint" and translates forward. It
 * also publishes the static train_is_moving flag, which train_segment_waypoint reads to hold its
 * wagons still, and FixedUpdate drops a wagon waypoint prefab as a trail while moving. In "reset"
 * and "in_game" the car drops its target and restores its starting rotation, while reset_train
 * restores position in staged passes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public  class train_locomotive : MonoBehaviour {
	public GameObject current_target;
	public float speed_forward = 1.0f;
	public float turn_time = 1.0f;
	public float cut_off_distance = 1.0f;
	
	private Vector3 starting_position;
	private Vector3 starting_rotation;
	private Quaternion starting_quaternions;
	
	public GameObject wagon_01;
	public GameObject wagon_02;
	public GameObject wagon_03;



	public GameObject wagon_waypoint_prefab;

	public bool waypoint_in_range = false;

	public string display_orientation;
	
	public Mesh mesh_up;
	public Mesh mesh_down;
	public Mesh mesh_west;
	public Mesh mesh_east;
	
	public Mesh mesh_north;
	public Mesh mesh_south;

	public MeshFilter self;
	
	public GameObject current_marker;
	
	[System.NonSerializedAttribute]
	public static bool train_is_moving = false;
	public bool train_has_stopped = false;
	
	public Material material_normal;
	public Material material_light_up;
	
	public bool is_resetting = false; 

	 public void  Start (){
		starting_position = transform.position;
		starting_rotation = transform.localEulerAngles;
		starting_quaternions = transform.rotation;
		// Leaves one wagon waypoint at the spawn pose before any movement.
		Instantiate(wagon_waypoint_prefab, transform.position, transform.rotation);
	}
	
	private bool locked_on = false;

	public void  Update (){
		display_orientation = gui.player_orientation;

		if (gui.state == "train_go") {

			// Once stopped, steering and movement are skipped until the stop flag is cleared at
			// the end of Update or in another state.
			if (train_has_stopped)
			{
				return;
			}
			if (current_target == null) {
				current_target = find_closest_waypoint();
			} else if(current_target.tag == "waypoint_inactive") {
				current_target = find_closest_waypoint();
			} else if (Vector3.Distance(gameObject.transform.position, current_target.transform.position) <= cut_off_distance ){
				current_target = find_closest_waypoint();
				train_is_moving = false;
				train_has_stopped = true;
			} else {
				// LookTo eases rotation toward the target over turn_time seconds, while Translate
				// advances speed_forward units per second along local forward.
				iTween.LookTo(gameObject,current_target.transform.position, turn_time);
		
				//move towards the waypoint
				transform.Translate(Vector3.forward *  Time.deltaTime * speed_forward);
					
				//move the wagons
				train_is_moving = true;
			} 
		} else if (gui.state == "reset") {
			// Runs every frame while in "reset"; one delayed start marker is queued at a time, and
			// only the one placed as the reset ends outlives it.
			if(!placing_start_waypoint)
				StartCoroutine(create_start_waypoint());
			train_has_stopped = false;
			train_is_moving = false;
			iTween.RotateTo(gameObject, starting_rotation, 0.2f);
			current_target = null;
			transform.rotation = starting_quaternions;
		}else if (gui.state == "in_game") {
			current_target = null;
			transform.rotation = starting_quaternions;
		} else 
		train_has_stopped = false;
		
		// Runs in every state: a target within cut_off_distance clears the stop flag, and a
		// farther or missing target leaves it as is.
		if(current_target) {
			if (Vector3.Distance(gameObject.transform.position, current_target.transform.position) <= cut_off_distance ) {
				train_has_stopped = false;
			}
		}
	}
	
	public virtual IEnumerator  reset_basics (){
		// has_reset lets this run once until reset_train clears it; the stop and snap to the start
		// pose wait 0.25 s.
		if (has_reset)
			yield break; 
		has_reset = true;
		yield return new WaitForSeconds (0.25f);
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation; 
		transform.rotation = starting_quaternions;
	}
	 
	public virtual void  change_mesh_orientation (){
		// Each of the six names is checked in turn; any other value leaves the mesh unchanged.
		if (gui.player_orientation == "up")
			self.mesh = mesh_up;
		
		if(gui.player_orientation == "down")
			self.mesh = mesh_down;
		
		if(gui.player_orientation == "west")
			self.mesh = mesh_west;
		
		if(gui.player_orientation == "east")
			self.mesh = mesh_east;

		if(gui.player_orientation == "north")
			self.mesh = mesh_north;
		
		if(gui.player_orientation == "south")
			self.mesh = mesh_south;
	}
	
	public virtual void  adjust_orientation (){
		transform.rotation = current_target.transform.rotation;
	}
	
	private int counter = 0;

	public virtual void  FixedUpdate (){
		if(gui.state != "train_go")
			return;
		if (train_is_moving == false)
			return;
		// counter climbs from 0 to 15 between spawns, so one trail point appears per 16
		// FixedUpdate calls.
		if(counter >= 15) {
			Instantiate(wagon_waypoint_prefab, transform.position, transform.rotation);
			counter = 0;
		}else {
			counter ++;
		}
	}

	public void orient_to_marker() {
		current_marker = find_closest_marker();

		// Uses world forward as the up hint; find_closest_marker returns null when nothing is
		// tagged "orientation_marker".
		transform.LookAt(current_marker.transform.position, Vector3.forward * 1);
	}

	private bool has_reset = false;
	/// <summary>
	/// Snaps to the start pose up to three times: after one frame, again after another frame, and
	/// after 0.4 s with a fresh nearest-waypoint target. Each later pass runs only if gui.state is
	/// still "in_game" or "reset"; otherwise it aborts, releasing the rotation freeze and
	/// is_resetting.
	/// </summary>
	public virtual IEnumerator  reset_train (){
		//move myself to the starting position
		current_target = null;
		rigidbody.freezeRotation = true;
		is_resetting = true;
		has_reset = false;
		current_target = null;
		//move myself to my starting position
		yield return null;
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation; 
		train_is_moving = false;
		train_has_stopped = false;
		
		//yield on nothing to keep the scene up to date
		yield return null;
		//in case we got moved earlier, re-reset our position
		if(gui.state != "in_game" && gui.state != "reset") {
			rigidbody.freezeRotation = false;
			is_resetting = false;
			yield break;
		}
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation;
		yield return new WaitForSeconds(0.4f);
		current_target = null;
		//acquire a new target
		current_target = find_closest_waypoint();
		if(gui.state != "in_game" && gui.state != "reset") {
			rigidbody.freezeRotation = false;
			is_resetting = false;
			yield break;
		}
		iTween.Stop();
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation;
		iTween.RotateTo(gameObject, starting_rotation, 0.2f);
		rigidbody.freezeRotation = false;
		is_resetting = false;
	}

	private bool placing_start_waypoint = false;
	/// <summary>
	/// Waits two frames before spawning, and placing_start_waypoint stops Update from queueing
	/// another copy meanwhile.
	/// </summary>
	public virtual IEnumerator  create_start_waypoint (){
		placing_start_waypoint = true;
		yield return null;
		yield return null;
		Instantiate(wagon_waypoint_prefab, transform.position, transform.rotation);
		placing_start_waypoint = false;
		
	} 
	
	/// <summary>
	/// Squared distances keep the same order as real ones. The strict &lt; keeps the first of equal
	/// candidates, and null comes back when nothing is tagged "waypoint".
	/// </summary>
	public virtual GameObject  find_closest_waypoint (){
		GameObject[] gos = null;
		
		gos = GameObject.FindGameObjectsWithTag("waypoint");
		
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
	
	public virtual GameObject  find_closest_marker (){
		GameObject[] gos = null;
		
		gos = GameObject.FindGameObjectsWithTag("orientation_marker");
		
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
