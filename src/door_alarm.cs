/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class door_alarm : MonoBehaviour
{
	public door_alarm ()
	{
	}

	public virtual void Main ()
	{
	}

}
