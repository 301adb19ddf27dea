/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class torpedo_homing : MonoBehaviour
{
	public torpedo_homing ()
	{
	}

	public virtual void Main ()
	{
	}

}
