/*
 * Applies the locomotive colour saved in PlayerPrefs to this renderer and publishes the matching
 * normal and light-up materials. It uses two static fields, so other scripts can read the choice.
 * Twelve colour slots each pair a normal material with a light-up one.
 */
using UnityEngine;

public class color_changer : MonoBehaviour {
	public Material color_01;
	public Material color_02;
	public Material color_03;
	public Material color_04;
	public Material color_05;
	public Material color_06;
	public Material color_07;
	public Material color_08;
	public Material color_09;
	public Material color_10;
	public Material color_11;
	public Material color_12;
	
	public Material color_01_light_up;
	public Material color_02_light_up;
	public Material color_03_light_up;
	public Material color_04_light_up;
	public Material color_05_light_up;
	public Material color_06_light_up;
	public Material color_07_light_up;
	public Material color_08_light_up;
	public Material color_09_light_up;
	public Material color_10_light_up;
	public Material color_11_light_up;
	public Material color_12_light_up;
	
	public int new_color;
	/// <summary>
	/// Static, so the values outlive this instance. They stay null until some Start has matched a
	/// stored colour.
	/// </summary>
	static public Material chosen_color_normal;
	static public Material chosen_color_light_up;

	void Start () {
		// PlayerPrefs.GetInt returns 0 when the key is missing.
		new_color = PlayerPrefs.GetInt ("locomotive_color");

		// Only 1 to 12 match. For example, a stored 3 puts color_03 on the renderer and sets the
		// light-up material to color_03_light_up. Any other value, including the missing-key 0,
		// leaves the renderer material and both statics unchanged.
		if (new_color == 1) {
			this.renderer.material = color_01;
			chosen_color_normal = color_01;
			chosen_color_light_up = color_01_light_up;
		} else if (new_color == 2) {
			this.renderer.material = color_02;
			chosen_color_normal = color_02;
			chosen_color_light_up = color_02_light_up;
		} else if (new_color == 3) {
			this.renderer.material = color_03;
			chosen_color_normal = color_03;
			chosen_color_light_up = color_03_light_up;
		} else if (new_color == 4) {
			this.renderer.material = color_04;
			chosen_color_normal = color_04;
			chosen_color_light_up = color_04_light_up;
		} else if (new_color == 5) {
			this.renderer.material = color_05;
			chosen_color_normal = color_05;
			chosen_color_light_up = color_05_light_up;
		} else if (new_color == 6) {
			this.renderer.material = color_06;
			chosen_color_normal = color_06;
			chosen_color_light_up = color_06_light_up;
		} else if (new_color == 7) {
			this.renderer.material = color_07;
			chosen_color_normal = color_07;
			chosen_color_light_up = color_07_light_up;
		} else if (new_color == 8) {
			this.renderer.material = color_08;
			chosen_color_normal = color_08;
			chosen_color_light_up = color_08_light_up;
		} else if (new_color == 9) {
			this.renderer.material = color_09;
			chosen_color_normal = color_09;
			chosen_color_light_up = color_09_light_up;
		}	else if (new_color == 10) {
			this.renderer.material = color_10;
			chosen_color_normal = color_10;
			chosen_color_light_up = color_10_light_up;
		}	else if (new_color == 11) {
			this.renderer.material = color_11;
			chosen_color_normal = color_11;
			chosen_color_light_up = color_11_light_up;
		}	else if (new_color == 12) {
			this.renderer.material = color_12;
			chosen_color_normal = color_12;
			chosen_color_light_up = color_12_light_up;
		}
	}
	
	void Update () {
	
	}

	void Main () {
	
	}
}
