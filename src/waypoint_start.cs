/*
 * Start marker for wagon 02 or 03: each "level_prep" frame retags it by type, and either wagon
 * passing through deactivates it.
 */
using UnityEngine;

[System.Serializable]
public  class waypoint_start : MonoBehaviour {
	public int type = 2;
	
	 public void  Start (){
	}
	
	 public void  Update (){
		if (gui.state == "level_prep")
			reset();
	}
	
	 public virtual void  reset (){
		if(type == 2) {
			tag = "waypoint_02"; 
		} else if (type == 3) {
			tag = "waypoint_03";
		}
	}

	 public virtual void  OnTriggerEnter (Collider other){
		// Either wagon tag deactivates it, whatever this marker's type.
		if(other.CompareTag("wagon_02") || other.CompareTag("wagon_03")) {
			tag = "waypoint_inactive"; 
		}
	}
}
