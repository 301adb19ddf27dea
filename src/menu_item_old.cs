/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class menu_item_old : MonoBehaviour
{
	public menu_item_old ()
	{
	}

	public virtual void Main ()
	{
	}

}
