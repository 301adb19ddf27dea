/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class player_old : MonoBehaviour
{
	public player_old ()
	{
	}

	public virtual void Main ()
	{
	}

}
