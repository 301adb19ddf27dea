/*
 * Gives a target 100 health and removes 10 per bullet trigger. At zero it spawns a randomly
 * rotated money object and destroys itself.
 */
using UnityEngine;

public class enemy_test : MonoBehaviour {
	public int health = 100;
	public GameObject money_01;
	
	void Update () {
		// Checked each frame, so ten bullet hits from full health end it.
		if (health <= 0) {
			self_destruct ();
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("bullet")) {
			take_damage(10);
		}
	}
	
	void take_damage (int damage) {
		health -= damage;
		// Clamps health to 0–100, so negative damage cannot heal past full.
		if (health <= 0) health = 0;
		if (health >= 100) health = 100;
	}

	void self_destruct () {
		var money_obj = (GameObject)Instantiate (money_01, transform.position, transform.rotation);
		money_obj.transform.Rotate(Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
		Destroy(gameObject);
	}

	void Main () {
	
	}
}
