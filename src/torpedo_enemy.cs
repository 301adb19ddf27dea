/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class torpedo_enemy : MonoBehaviour
{
	public torpedo_enemy ()
	{
	}

	public virtual void Main ()
	{
	}

}
