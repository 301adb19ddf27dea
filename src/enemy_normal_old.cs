/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class enemy_normal_old : MonoBehaviour
{
	public enemy_normal_old ()
	{
	}

	public virtual void Main ()
	{
	}

}
