/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class controller : MonoBehaviour
{
	public controller ()
	{
	}

	public virtual void Main ()
	{
	}

}
