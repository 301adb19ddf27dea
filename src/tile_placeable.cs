/*
 * Manages a placed track piece on a floor tile. Each frame it polls flags that its track_piece
 * sets on click, and either turns the track a quarter turn or removes the piece. Removal frees the
 * parent tile, adds the piece back to the matching gui inventory count and raises a stored destroy
 * counter.
 */
using UnityEngine;
using System;

[Serializable]
public class tile_placeable : MonoBehaviour
{
	
    public track_piece track;
    public GameObject switcher;
    public floor_tile parent_tile;
    public string type = "straight";
    public bool vertical;
    public GameObject particles;
    private bool recently_moved;
    public AudioClip sound_click;
    
    public virtual void Start()
    {
        // The piece counts as vertical only when its x angle lies between 260 and 280 inclusive,
        // such as 270.
        if (transform.localEulerAngles.x < 260)
        {
            return;
        }
        if (transform.localEulerAngles.x > 280)
        {
            return;
        }
        vertical = true;
    }
    
    public virtual void Update()
    {
        if (track.activated)
        {
            rotate_90();
        }
        if (track.delete_self)
        {
            self_destruct();
        }
    }
    
    public virtual void rotate_90()
    {
        // Crossing, bridge and ramp pieces never rotate, and rotation is allowed only while the
        // gui state is in_game.
        if (type == "crossing" || type == "bridge" || type == "ramp")
        {
            return;
        }
        if (!(gui.state == "in_game"))
        {
            return;
        }
        if (recently_moved)
        {
            return;
        }
        recently_moved = true;
        if (sound_source.music_on)
        {
            audio.PlayOneShot(sound_click);
        }
        // Adds 90 degrees to the local y angle; 270 becomes 360, which Unity treats as a full turn
        // back to 0.
        float new_rotation_value_y = track.transform.localEulerAngles.y + 90;
        Vector3 new_rotation_track = track.transform.localEulerAngles;
        new_rotation_track.y = new_rotation_value_y;
        track.transform.localEulerAngles = new_rotation_track;
        // Split pieces turn their switcher too, so it stays lined up with the track.
        if (type == "split_right" || type == "split_left")
        {
            float new_rotation_value_switcher_y = switcher.transform.localEulerAngles.y + 90;
            Vector3 new_rotation_switcher = switcher.transform.localEulerAngles;
            new_rotation_switcher.y = new_rotation_value_switcher_y;
            switcher.transform.localEulerAngles = new_rotation_switcher;
        }
        // Clearing activated stops Update from rotating again on the next frame, so each turn
        // needs a new click.
        track.activated = false;
        recently_moved = false;
    }
    
    public virtual void self_destruct()
    {
        parent_tile.used = false;
        gui.delete_track = false;
        // Ramps and bridges go back into the straight count, so they share one inventory with
        // straight pieces.
        if (type == "straight" || type == "ramp" || type == "bridge")
        {
            gui.available_track_straight = gui.available_track_straight + 1;
        }
        if (type == "curved")
        {
            gui.available_track_curved = gui.available_track_curved + 1;
        }
        if (type == "crossing")
        {
            gui.available_track_crossing = gui.available_track_crossing + 1;
        }
        if (type == "split_right")
        {
            gui.available_track_split_right = gui.available_track_split_right + 1;
        }
        if (type == "split_left")
        {
            gui.available_track_split_left = gui.available_track_split_left + 1;
        }
        if (type == "curved_double")
        {
            gui.available_track_curved_double = gui.available_track_curved_double + 1;
        }
        PlayerPrefs.SetInt("destroy_count", PlayerPrefs.GetInt("destroy_count") + 1);
        if (particles)
        {
            UnityEngine.Object.Instantiate(particles, transform.position, transform.rotation);
        }
        UnityEngine.Object.Destroy(gameObject);
    }
}
