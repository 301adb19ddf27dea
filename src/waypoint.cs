using UnityEngine;
using System.Collections;

/// <summary>
/// A trigger volume whose tag tells the train whether it can drive toward it.
/// </summary>
[System.Serializable]
public  class waypoint : MonoBehaviour {
	public int type = 1;

	/*
        type 1: 
               -main waypoint; trigger the train to move and stop
            type 2:
                -initial waypoint 02: create when trigger by the player; destroy when the train wagon passes through 
                -behaves as a secondary waypoint system for the rest of the train wagons
            type 3:
                -initial waypoint 03: same as initial waypoint 02, but for the 03 wagon
            type 4:
                -orientation markers; used during resets to help the train find its orientation
    */
	public string orientation = "";
	public Transform direction_marker;
	
	 public void  Start (){
        renderer.enabled = false;
	}
	
	 public void  Update (){
        //only runs for waypoints that may be triggered by the player
        if(gui.state == "in_game") {
			// In "in_game" every instance is retagged "waypoint", whatever its type.
			if(tag != "waypoint") {
				tag = "waypoint";
			}
        }
	}
	
	/// <summary>
	/// As a coroutine, a second touch within the 4 seconds starts another timer, and the first to
	/// end restores the tag.
	/// </summary>
	public virtual IEnumerator  OnTriggerEnter (Collider other){
		if(other.CompareTag("Player")) {
			tag = "waypoint_inactive";
			
			//switch back after 4 seconds
			yield return new WaitForSeconds (4f);
                tag = "waypoint";
		}
	}

    public virtual void  check_orientation_by_point (){
        float distance_away = Vector3.Distance(transform.position, direction_marker.transform.position);
    }

}
