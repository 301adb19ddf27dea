/*
 * Turns clicks on a track piece, made while the game is in play, into flags that tile_placeable
 * reads each frame: delete_self in delete mode and activated otherwise. In delete mode a highlight
 * box shows while the pointer hovers, and it is hidden on start.
 */
using UnityEngine;
using System;

[Serializable]
public class track_piece : MonoBehaviour
{
	
    public bool activated;
    public bool delete_self;
    public Material material_normal;
    public Material material_light_up;
    public GameObject light_up_box;
    public tile_placeable parent;
    
    public virtual void Start()
    {
        if (light_up_box)
        {
            light_up_box.renderer.enabled = false;
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseOver()
    {
        if (!(gui.state == "in_game"))
        {
            return;
        }
        if (gui.track_type == "delete" && light_up_box)
        {
            light_up_box.renderer.enabled = true;
        }
        // OnMouseOver runs every frame while the pointer hovers, so this check catches a button
        // release over this piece.
        if (Input.GetMouseButtonUp(0))
        {
            if (gui.track_type == "delete")
            {
                delete_self = true;
            }
            else
            {
                activated = true;
            }
        }
    }
    
    /// <summary>
    /// Hides the highlight when the pointer leaves, whatever the mode is by then.
    /// </summary>
    public virtual void OnMouseExit()
    {
        if (light_up_box)
        {
            light_up_box.renderer.enabled = false;
        }
    }
}
