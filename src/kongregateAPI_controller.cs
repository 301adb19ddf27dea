/*
 * Spawns the API prefab at this object's position if none reported itself.
 */
using UnityEngine;
using System.Collections;

public class kongregateAPI_controller : MonoBehaviour {
	static public bool api_active;
	public GameObject api_object;
	
	void Update () {
	}
	

	/// <summary>
	/// Waits 0.1 s first, so a live KongregateAPI's Update can set api_active.
	/// </summary>
	IEnumerator Main () {
		yield return new WaitForSeconds (0.1f);
		if (!api_active) {
			Instantiate (
				api_object,
				new Vector3 (
					transform.position.x,
					transform.position.y,
					transform.position.z
				), Quaternion.identity
			);
		}
	}
}
