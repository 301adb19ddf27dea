/*
 * Keeps mouse_over true while the pointer is over this object's collider and clears it when the
 * pointer leaves.
 */
using UnityEngine;
using System;

[Serializable]
public class track_object : MonoBehaviour
{
	
    public bool mouse_over;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseOver()
    {
        this.mouse_over = true;
    }
    
    public virtual void OnMouseExit()
    {
        this.mouse_over = false;
    }
}
