/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class turret_normal : MonoBehaviour
{
	public turret_normal ()
	{
	}

	public virtual void Main ()
	{
	}

}
