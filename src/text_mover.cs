/*
 * Slides the object at a constant velocity for move_time seconds after delay_time, then destroys
 * it self_destruct_delay seconds later. If a stored preference says so, it is destroyed at once
 * instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class text_mover : MonoBehaviour
{
	
    public float move_time = 3;
    private bool is_moving;
    public float delay_time = 3;
    public float translation_x;
    public float translation_y;
    public float translation_z;
    public float self_destruct_delay = 5;
    
    public virtual IEnumerator Start()
    {
        if (PlayerPrefs.GetInt("pref_main_menu_load_external") == 1) {
            UnityEngine.Object.Destroy(gameObject);
        } else {
            yield return new WaitForSeconds(delay_time);
            is_moving = true;
            yield return new WaitForSeconds(move_time);
            is_moving = false;
            yield return new WaitForSeconds(self_destruct_delay);
			UnityEngine.Object.Destroy(gameObject);
		}
    }
    
    public virtual void Update()
    {
        if (is_moving)
        {
            // Translation values are per second: translation_x 2 with move_time 3 moves it about 6
            // units along local x.
            transform.Translate(translation_x * Time.deltaTime, translation_y * Time.deltaTime, translation_z * Time.deltaTime);
        }
    }
}
