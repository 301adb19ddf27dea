/*
 * Lets the player click a track switch to choose which of two checkpoint_activator groups is live.
 * direction names the live side, and the other side's activated flag is cleared. Each click flips
 * the side and turns the switch to show the new route.
 */
using UnityEngine;

public class checkpoint_switcher : MonoBehaviour {
	public Material material_normal;
	public Material material_light_up;
	public checkpoint_activator checkpoints_left;
	public checkpoint_activator checkpoints_right;
	public string type = "split_left";
	public string direction = "left";

	/// <summary>
	/// Makes the start state match direction; any value other than "left" or "right" leaves both
	/// groups as set.
	/// </summary>
	void Start () {
		if (direction == "left") {
			checkpoints_right.activated = false;
		} else if (direction == "right") {
			checkpoints_left.activated = false;
		}
	}
	
	void Update () {

	}

	void OnMouseOver () {
		// Hover and clicks only respond while gui.state is "in_game".
		if (gui.state != "in_game") return;
		this.renderer.material = material_light_up;
		if (Input.GetMouseButtonUp (0)) {
			switch_waypoints ();
		}
	}

	void OnMouseExit () {
		this.renderer.material = material_normal;
	}

	/// <summary>
	/// Going left to right sets the y angle to 0 for split_left or 180 for split_right. Going back
	/// sets it to 90 for either type.
	/// </summary>
	void switch_waypoints () {
		if (direction == "left") {
			if (type == "split_left") {
				var new_rotation = transform.localEulerAngles;
				new_rotation.y = 0;
				transform.localEulerAngles = new_rotation;
			} else if (type == "split_right") {
				var new_rotation = transform.localEulerAngles;
				new_rotation.y = 180;
				transform.localEulerAngles = new_rotation;
			}
			direction = "right";
			checkpoints_left.activated = false;
			checkpoints_right.activated = true;
		} else if (direction == "right") {
			if (type == "split_left") {
				var new_rotation = transform.localEulerAngles;
				new_rotation.y = 90;
				transform.localEulerAngles = new_rotation;
			} else if (type == "split_right") {
				var new_rotation = transform.localEulerAngles;
				new_rotation.y = 90;
				transform.localEulerAngles = new_rotation;
			}
			direction = "left";
			checkpoints_left.activated = true;
			checkpoints_right.activated = false;
		}
	}

	void Main () {
	
	}
}
