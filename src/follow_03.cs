/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class follow_03 : MonoBehaviour
{
	public follow_03 ()
	{
	}

	public virtual void Main ()
	{
	}

}
