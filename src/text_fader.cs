/*
 * Waits start_delay seconds, then fades the material's alpha each frame and destroys the object
 * five seconds later. The gui state level_complete also fades it, from that state's first frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class text_fader : MonoBehaviour
{
	
    public float start_delay = 6;
    public float transparency = 1;
    public float fade_intensity = 0.33F;
    public bool transparency_activated;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(start_delay);
        transparency_activated = true;
        yield return new WaitForSeconds(5);
        UnityEngine.Object.Destroy(gameObject);
    }
    
    public virtual void Update()
    {
        if (transparency_activated)
        {
            fade_out();
        }
        // When both conditions hold, fade_out runs twice that frame and the alpha falls twice as
        // fast.
        if (gui.state == "level_complete")
        {
            fade_out();
        }
    }
    
    public virtual void fade_out()
    {
        // Alpha drops fade_intensity per second, e.g. from 1 to 0.67 after one second at 0.33; alpha
        // may go below zero.
        transparency = transparency - fade_intensity  *  Time.deltaTime;
        renderer.material.SetColor("_Color", new Color(1, 1, 1, transparency));
    }
}
