using UnityEngine;
using System;

[Serializable]
public class camera_movement : MonoBehaviour
{
	public camera_movement() {}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		// Corners are tested before single edges, so a pointer in a corner reports one diagonal
		// direction rather than only its horizontal edge. The negated comparisons also count
		// positions at or beyond the screen border as touching that edge.
		if (!(Input.mousePosition.x > 0))
			if (!(Input.mousePosition.y > 0))
			{
				move("up_left");
				return;
			}
		if (!(Input.mousePosition.x < Screen.width))
			if (!(Input.mousePosition.y > 0))
			{
				move("up_right");
				return;
			}
		if (!(Input.mousePosition.x > 0))
			if (!(Input.mousePosition.y < Screen.height))
			{
				move("down_left");
				return;
			}
		if (!(Input.mousePosition.x < Screen.width))
			if (!(Input.mousePosition.y < Screen.height))
			{
				move("down_right");
				return;
			}
		// Only one edge is reported: left and right take priority over the vertical edges.
		if (!(Input.mousePosition.x > 0))
			move("left");
		else if (!(Input.mousePosition.x < Screen.width))
			move("right");
		else if (!(Input.mousePosition.y > 0))
			move("up");
		else if (!(Input.mousePosition.y < Screen.height))
			move("down");
	}
	/// <summary>
	/// Any string not listed here does nothing.
	/// </summary>
	public virtual void  move(System.String type)
	{
		if (type == "up")
			return ;
		if (type == "down")
			return ;
		if (type == "left")
			return ;
		if (type == "right")
			return ;
		if (type == "up_left")
			return ;
		if (type == "up_right")
			return ;
		if (type == "down_left")
			return ;
		if (type == "down_right")
		{
		}
	}
}
