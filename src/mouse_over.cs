/*
 * Sets cv true while the pointer is over this collider.
 */
using UnityEngine;

public class mouse_over : MonoBehaviour {
	public bool cv;

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseOver () {
		cv = true;
	}
	
	void OnMouseExit () {
		cv = false;
	}
	
	void Main () {
	
	}
}
