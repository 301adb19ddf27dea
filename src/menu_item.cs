/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class menu_item : MonoBehaviour
{
	public menu_item ()
	{
	}

	public virtual void Main ()
	{
	}

}
