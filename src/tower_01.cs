/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class tower_01 : MonoBehaviour
{
	public tower_01 ()
	{
	}

	public virtual void Main ()
	{
	}

}
