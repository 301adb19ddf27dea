/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class button_ch02_controller : MonoBehaviour
{
	public button_ch02_controller ()
	{
	}

	public virtual void Main ()
	{
	}

}
