/*
 * Plays the credits camera sequence by switching gui.state and turning the camera twice.
 */
using UnityEngine;
using System.Collections;

public class credit_camera : MonoBehaviour {
	public float extra_delay = 5;
	
	/// <summary>
	/// With the defaults, the turns start at 3 s and 6 s, and "game_complete" is set at 11 s.
	/// </summary>
	IEnumerator Start () {
		gui.state = "credit_intro";
		yield return new WaitForSeconds (3);
		iTween.RotateAdd(gameObject, new Hashtable() {
			{"y", 90},
			{"time", 0.75f}
		});
		yield return new WaitForSeconds (3);
		iTween.RotateAdd(gameObject, new Hashtable() {
			{"y", 90},
			{"time", 0.75f}
		});
		yield return new WaitForSeconds (extra_delay);
		gui.state = "game_complete";
	}
	
	void Update () {
	
	}

	void Main () {
	
	}
}
