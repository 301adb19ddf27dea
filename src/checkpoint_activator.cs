/*
 * Turns off up to six waypoints when the player enters this trigger and restores them after delay
 * seconds. The tag change is the only signal. Waypoints are tagged "waypoint_inactive" and later
 * "waypoint" again. Unassigned slots are skipped.
 */
using UnityEngine;
using System.Collections;

public class checkpoint_activator : MonoBehaviour {
	public float delay = 6;
	/// <summary>
	/// Set by checkpoint_switcher; while false, entries by the player change nothing.
	/// </summary>
	public bool activated = true;
	public waypoint waypoint_a_01;
	public waypoint waypoint_a_02;
	public waypoint waypoint_a_03;
	public waypoint waypoint_a_04;
	public waypoint waypoint_a_05;
	public waypoint waypoint_a_06;

	void Start () {

	}
	
	void Update () {

	}

	void OnTriggerEnter (Collider other) {
		if (!activated) return;
		if (other.CompareTag ("Player")) {
			if (waypoint_a_01) waypoint_a_01.tag = "waypoint_inactive";
			if (waypoint_a_02) waypoint_a_02.tag = "waypoint_inactive";
			if (waypoint_a_03) waypoint_a_03.tag = "waypoint_inactive";
			if (waypoint_a_04) waypoint_a_04.tag = "waypoint_inactive";
			if (waypoint_a_05) waypoint_a_05.tag = "waypoint_inactive";
			if (waypoint_a_06) waypoint_a_06.tag = "waypoint_inactive";
			// A new entry replaces the pending restore, so the waypoints stay inactive for delay
			// seconds after the last entry.
			StopAllCoroutines();
			StartCoroutine(reset_waypoints ());
		}
	}

	/// <summary>
	/// Restores the tags after the delay (6 s by default); slots emptied or destroyed meanwhile are
	/// skipped.
	/// </summary>
	IEnumerator reset_waypoints () {
			yield return new WaitForSeconds(delay);
			if (waypoint_a_01) waypoint_a_01.tag = "waypoint";
			if (waypoint_a_02) waypoint_a_02.tag = "waypoint";
			if (waypoint_a_03) waypoint_a_03.tag = "waypoint";
			if (waypoint_a_04) waypoint_a_04.tag = "waypoint";
			if (waypoint_a_05) waypoint_a_05.tag = "waypoint";
			if (waypoint_a_06) waypoint_a_06.tag = "waypoint";
	}
	
	void Main () {
	
	}
}
