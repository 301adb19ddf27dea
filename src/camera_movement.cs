/*
 * Scrolls this object when the mouse is at or past a screen edge. Each frame, Update checks the
 * four corners first and then the single edges, and passes a direction string to move, which
 * translates the transform by speed times frame time.
 */
using UnityEngine;
using System;

[Serializable]
public class camera_movement : MonoBehaviour
{
	public float speed = 5;
	public camera_movement() {}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		// Each negated test means at or past the edge (x <= 0 here), so a pointer outside the
		// window still counts. Corners return early so that no edge branch also fires.
		if (!(Input.mousePosition.x > 0))
			if (!(Input.mousePosition.y > 0))
			{
				move("down_left");
				return;
			}
		if (!(Input.mousePosition.x < Screen.width))
			if (!(Input.mousePosition.y > 0))
			{
				move("down_right");
				return;
			}
		if (!(Input.mousePosition.x > 0))
			if (!(Input.mousePosition.y < Screen.height))
			{
				move("up_left");
				return;
			}
		if (!(Input.mousePosition.x < Screen.width))
			if (!(Input.mousePosition.y < Screen.height))
			{
				move("up_right");
				return;
			}
		if (!(Input.mousePosition.x > 0))
			move("left");
		else if (!(Input.mousePosition.x < Screen.width))
			move("right");
		else if (!(Input.mousePosition.y > 0))
			move("down");
		else if (!(Input.mousePosition.y < Screen.height))
			move("up");
	}
	/// <summary>
	/// A string that matches none of the eight cases moves nothing.
	/// </summary>
	public virtual void  move(string type)
	{
		// With speed 5 at 60 fps, step is about 0.083 units per frame. Diagonal moves apply the
		// full step on both axes.
		float step = speed * Time.deltaTime;
		if (type == "up")
			transform.Translate (0, step, 0);
		if (type == "down")
			transform.Translate (0, -step, 0);
		if (type == "left")
			transform.Translate (-step, 0, 0);
		if (type == "right")
			transform.Translate (step, 0, 0);
		if (type == "up_left")
			transform.Translate (-step, step, 0);
		if (type == "up_right")
			transform.Translate (step, step, 0);
		if (type == "down_left")
			transform.Translate (-step, -step, 0);
		if (type == "down_right")
			transform.Translate (step, -step, 0);
	}
}
