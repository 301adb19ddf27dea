/*
 * Hides this renderer half a second after start unless gui.demo is set.
 */
using UnityEngine;
using System.Collections;

public class demo_invisible : MonoBehaviour {
	IEnumerator Start () {
		yield return new WaitForSeconds(0.5f);
		renderer.enabled = false;
		if (gui.demo) {
			renderer.enabled = true;
		}
	}
	
	void Update () {
	
	}

	void Main () {
	
	}
}
