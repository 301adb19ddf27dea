/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class point_display : MonoBehaviour
{
	public point_display ()
	{
	}

	public virtual void Main ()
	{
	}

}
