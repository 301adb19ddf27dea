/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class main_menu_gui : MonoBehaviour
{
	public main_menu_gui ()
	{
	}

	public virtual void Main ()
	{
	}

}
