/*
 * Trail point for train cars. It is destroyed in any state other than "train_go" or the three
 * setup states, or when the wagon tag matching its type touches it.
 */
using UnityEngine;

[System.Serializable]
public  class waypoint_wagon : MonoBehaviour {
	public int type = 2;
	
	 public void  Start (){
	}
	
	 public void  Update (){
		if(gui.state == "in_game" || gui.state == "main_meu" || gui.state == "level_prep")
				return;
			
		if(gui.state == "reset") {
			Destroy(gameObject);
		} else if(gui.state != "train_go") {
			Destroy(gameObject);
		}
	}
	
	public virtual void  OnTriggerEnter (Collider other){
		// Types other than 2 or 3 are never removed by contact.
		if(type == 2) {
			if(other.CompareTag("wagon_02")) {
				Destroy(gameObject);
			}
		} else if (type == 3) {
			if(other.CompareTag("wagon_03")) {
				Destroy(gameObject);
			}
		}
	}
}
