/*
 * Each frame copies this object's world position into three static int fields that any class can
 * read.
 */
using UnityEngine;

public class test_target : MonoBehaviour
{
	[System.NonSerialized]
	public static int coordinates_x;
	[System.NonSerialized]
	public static int coordinates_y;
	[System.NonSerialized]
	public static int coordinates_z;

	public test_target ()
	{
	}

	public virtual void Update ()
	{
		// The cast truncates toward zero, so x = -2.7 gives -2 and x = 2.7 gives 2.
		coordinates_x = (int)transform.position.x;
		coordinates_y = (int)transform.position.y;
		coordinates_z = (int)transform.position.z;
	}

	public virtual void Main ()
	{
	}

}
