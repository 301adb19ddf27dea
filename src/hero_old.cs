/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class hero_old : MonoBehaviour
{
	public hero_old ()
	{
	}

	public virtual void Main ()
	{
	}

}
