/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class camera_menu : MonoBehaviour
{
	public camera_menu ()
	{
	}

	public virtual void Main ()
	{
	}

}
