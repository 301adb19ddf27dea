/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class torpedo_normal : MonoBehaviour
{
	public torpedo_normal ()
	{
	}

	public virtual void Main ()
	{
	}

}
