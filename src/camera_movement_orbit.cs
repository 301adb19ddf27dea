/*
 * Holds only an empty Main method and no other behaviour.
 */
using UnityEngine;

public class camera_movement_orbit : MonoBehaviour {

	void Main () {
	
	}
}
