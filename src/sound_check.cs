/*
 * On start, mutes this object's audio source when the shared music_on flag is off, and otherwise
 * keeps its volume as it was.
 */
using UnityEngine;
using System;

[Serializable]
public class sound_check : MonoBehaviour
{
	
    public float set_volume;
    
    public virtual void Start()
    {
        set_volume = audio.volume;
        if (!sound_source.music_on)
        {
            audio.volume = 0;
        }
        else
        {
            audio.volume = set_volume;
        }
    }
    
    public virtual void Update()
    {
    }
}
