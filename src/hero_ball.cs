/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class hero_ball : MonoBehaviour
{
	public hero_ball ()
	{
	}

	public virtual void Main ()
	{
	}

}
