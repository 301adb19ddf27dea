/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class button : MonoBehaviour
{
	public button ()
	{
	}

	public virtual void Main ()
	{
	}

}
