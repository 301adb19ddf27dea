using UnityEngine;

public class checkpoint_switcher : MonoBehaviour {
	public Material material_normal;
	public Material material_light_up;
	public checkpoint_activator checkpoints_left;
	public checkpoint_activator checkpoints_right;
	public string type = "split_left";
	public string direction = "left";

	/// <summary>
	/// Only one side is left active. Any other direction value leaves both active.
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
		// Outside "in_game" there is neither highlight nor click.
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
	/// Flips direction and swaps the active activator. Going right, y is set to 0 or 180 by type;
	/// going left, it is set to 90. Any other type skips the rotation but still toggles.
	/// </summary>
	void switch_waypoints () {
		if (direction == "left") {
			if (type == "split_left") {
				var new_rotation = 0;
				var y1 = transform.localEulerAngles;
				y1.y = new_rotation;
				transform.localEulerAngles = y1;
			} else if (type == "split_right") {
				var new_rotation = 180;
				var y1 = transform.localEulerAngles;
				y1.y = new_rotation;
				transform.localEulerAngles = y1;
			}
			direction = "right";
			checkpoints_left.activated = false;
			checkpoints_right.activated = true;
		} else if (direction == "right") {
			if (type == "split_left") {
				var new_rotation = 90;
				var y1 = transform.localEulerAngles;
				y1.y = new_rotation;
				transform.localEulerAngles = y1;
			} else if (type == "split_right") {
				var new_rotation = 90;
				var y1 = transform.localEulerAngles;
				y1.y = new_rotation;
				transform.localEulerAngles = y1;
			}
			direction = "left";
			checkpoints_left.activated = true;
			checkpoints_right.activated = false;
		}
	}

	void Main () {
	
	}
}
