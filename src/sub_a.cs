/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class sub_a : MonoBehaviour
{
	public sub_a ()
	{
	}

	public virtual void Main ()
	{
	}

}
