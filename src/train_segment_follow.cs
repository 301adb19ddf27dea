using UnityEngine;

/// <summary>
/// A wagon that drives toward follow_point through its CharacterController and faces look_at_point.
/// </summary>
[System.Serializable]
public  class train_segment_follow : MonoBehaviour {
	public float speed = 3.0f;

	public Vector3 move_direction;

	public Transform follow_point;
	public Transform look_at_point;

	private Vector3 starting_position;
	private Vector3 starting_rotation;
	private float min_distance = 0.25f;


	public void  Start (){
		starting_position = transform.position;
		starting_rotation = transform.localEulerAngles;
	}
	
	public void  Update (){
		//only move while the train is running
		if(gui.state == "train_go") {
			CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
			
			//save the direction I need to follow the thing in front of me
			move_direction = follow_point.transform.position - transform.position;
			
			//turn myself into that direction
			transform.LookAt(look_at_point.transform.position);
			
			
			// Stops within 0.25 units so it does not push into the thing it follows.
			if(Vector3.Distance(transform.position, follow_point.transform.position) >= min_distance)
				controller.Move (move_direction  * Time.deltaTime * speed);
		}
		
	}

	public void  reset_train (){
		transform.position = starting_position;
		transform.localEulerAngles = starting_rotation;
	}
}
