/*
 * Plays background music that survives scene loads and follows the static music_on flag. The M key
 * or the static switch_music request toggles that flag through a coroutine with a short lock.
 * Update writes the volume from the flag every frame, so other scripts mute by changing music_on,
 * not the volume. The static fields let other components read or request a switch without a
 * reference to this instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class sound_source : MonoBehaviour
{
	
    [NonSerialized]
    public static int sound_active;
    [NonSerialized]
    public static bool mute_sound;
    [NonSerialized]
    public static bool switch_music;
    public AudioClip sound_normal;
    public AudioClip sound_fanfare;
    [NonSerialized]
    public static bool play_fanfare;
    [NonSerialized]
    public static bool music_on = true;
    private bool recently_played_fanfare;
    private bool recently_switched_sound_modes;
    private bool audio_started;
    
    public virtual IEnumerator Start()
    {
        audio.clip = sound_normal;
        music_on = true;
        if (Application.loadedLevel == 0)
        {
            audio.Stop();
            // In scene index 0 the music starts only after a 3.75 second pause; other scenes play
            // at once.
            yield return new WaitForSeconds(3.75F);
            audio.Play();
        }
        else
        {
            audio.Play();
        }
    }
    
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
    }
    
    public virtual void OnLevelWasLoaded(int level)
    {
        // Each scene load marks sound as active, so a sound_source_manager started later skips
        // spawning its object.
        sound_source_manager.sound_activated = true;
        play_fanfare = false;
    }
    
    public virtual void Update()
    {
        // GetKey is true on every frame the key is held; the 0.35 second lock in switch_music_off
        // stops a held key from flipping the state on each frame.
        if (Input.GetKey(KeyCode.M))
        {
            StartCoroutine_Auto(switch_music_off());
        }
        if (switch_music)
        {
            // Cleared before the coroutine starts, so one request causes one toggle.
            switch_music = false;
            StartCoroutine_Auto(switch_music_off());
        }
        if (music_on)
        {
            audio.volume = 1.0F;
        }
        else
        {
            if (music_on == false)
            {
                audio.volume = 0;
            }
        }
    }
    
    public virtual void play_fanfare_sound()
    {
        if (recently_played_fanfare)
        {
            return;
        }
        recently_played_fanfare = true;
        audio.Stop();
        audio.clip = sound_fanfare;
        audio.Play();
        // If the fanfare clip did not start playing, falls back to the normal track.
        if (!audio.isPlaying)
        {
            audio.clip = sound_normal;
            audio.Play();
        }
    }
    
    public virtual IEnumerator switch_music_off()
    {
        if (recently_switched_sound_modes)
        {
            yield break;
        }
        if (music_on)
        {
            recently_switched_sound_modes = true;
            music_on = false;
            yield return new WaitForSeconds(0.35F);
            recently_switched_sound_modes = false;
        }
        else
        {
            if (music_on == false)
            {
                recently_switched_sound_modes = true;
                music_on = true;
                yield return new WaitForSeconds(0.35F);
                recently_switched_sound_modes = false;
            }
        }
    }
    
    public virtual void start_audio()
    {
        if (audio_started)
        {
            return;
        }
        audio_started = true;
        audio.Play();
    }
}
