/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class cube_movement : MonoBehaviour
{
	public cube_movement ()
	{
	}

	public virtual void Main ()
	{
	}

}
