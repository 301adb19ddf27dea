/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class level_changer : MonoBehaviour
{
	public level_changer ()
	{
	}

	public virtual void Main ()
	{
	}

}
