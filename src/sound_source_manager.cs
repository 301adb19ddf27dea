/*
 * On start, spawns gui_object at this transform unless the static sound_activated flag, which
 * sound_source sets on scene loads, is already true.
 */
using UnityEngine;
using System;

[Serializable]
public class sound_source_manager : MonoBehaviour
{
	
    public GameObject gui_object;
    [NonSerialized]
    public static bool sound_activated;
    
    public virtual void Start()
    {
        if (!sound_activated)
        {
            UnityEngine.Object.Instantiate(gui_object, transform.position, transform.rotation);
        }
    }
    
    public virtual void Update()
    {
    }
}
