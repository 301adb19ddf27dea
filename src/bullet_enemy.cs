/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class bullet_enemy : MonoBehaviour
{
	public bullet_enemy ()
	{
	}

	public virtual void Main ()
	{
	}

}
