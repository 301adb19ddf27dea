/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class player_ball : MonoBehaviour
{
	public player_ball ()
	{
	}

	public virtual void Main ()
	{
	}

}
