/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class player : MonoBehaviour
{
	public player ()
	{
	}

	public virtual void Main ()
	{
	}

}
