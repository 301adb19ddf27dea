/*
 * Records in mouse_over whether the pointer is over this collider.
 */
using UnityEngine;

public class floor_cylinder : MonoBehaviour {
	public bool mouse_over;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseOver () {
		mouse_over = true;
	}
	
	void OnMouseExit () {
		mouse_over = false;
	} 

	void Main () {
	
	}
}
