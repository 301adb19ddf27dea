/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class targeting_helper_incoming : MonoBehaviour
{
	public targeting_helper_incoming ()
	{
	}

	public virtual void Main ()
	{
	}

}
