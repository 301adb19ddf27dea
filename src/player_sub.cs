/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class player_sub : MonoBehaviour
{
	public player_sub ()
	{
	}

	public virtual void Main ()
	{
	}

}
