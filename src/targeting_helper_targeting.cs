/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class targeting_helper_targeting : MonoBehaviour
{
	public targeting_helper_targeting ()
	{
	}

	public virtual void Main ()
	{
	}

}
