/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class targeting_helper : MonoBehaviour
{
	public targeting_helper ()
	{
	}

	public virtual void Main ()
	{
	}

}
