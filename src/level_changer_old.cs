/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class level_changer_old : MonoBehaviour
{
	public level_changer_old ()
	{
	}

	public virtual void Main ()
	{
	}

}
