/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class point_display_bonus : MonoBehaviour
{
	public point_display_bonus ()
	{
	}

	public virtual void Main ()
	{
	}

}
