/*
 * Shows a clickable arrow only while usable, and swaps its material on hover. Releasing the left
 * button over it raises activated for 0.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class arrow : MonoBehaviour {
	public bool activated = false;
	public bool usable = true;
	public Material material_normal;
	public Material material_active;
	public Material material_mouse_over;
	public bool mouse_over = false;

	void Start () {
	
	}
	
	void Update () {
		if (!usable) {
			renderer.enabled = false;
		} else {
			renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Runs each frame while the pointer is over the arrow; a release starts a 0.5 s pulse of
	/// activated.
	/// </summary>
	IEnumerator OnMouseOver () {
		if (!usable) yield break;
		renderer.material = material_active;
		mouse_over = true;
		if (Input.GetMouseButtonUp (0)) {
			activated = true;
			yield return new WaitForSeconds (0.5f);
			activated = false;
		}
	}
	
	void OnMouseExit () {
		if (!usable) return;
		mouse_over = false;
		renderer.material = material_normal;
	}
	
	void Main () {
	
	}
}
