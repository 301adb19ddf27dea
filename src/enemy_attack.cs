/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class enemy_attack : MonoBehaviour
{
	public enemy_attack ()
	{
	}

	public virtual void Main ()
	{
	}

}
