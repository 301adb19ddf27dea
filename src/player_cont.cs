/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class player_cont : MonoBehaviour
{
	public player_cont ()
	{
	}

	public virtual void Main ()
	{
	}

}
