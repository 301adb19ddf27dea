/*
 * Moves its object forward along local axis at a speed drawn between 3 and 10 at start.
 */
using UnityEngine;

[System.Serializable]
public  class translation : MonoBehaviour {
	//MOVEMENT
	public float speed = 5.0f;
	
	//START
	 public void  Start (){
		speed = Random.Range(3f, 10f);
	}
	
	//UPDATE
	 public void  Update (){
		transform.Translate(Vector3.forward *  speed * Time.deltaTime);
	}
}
