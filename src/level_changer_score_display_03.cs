/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class level_changer_score_display_03 : MonoBehaviour
{
	public level_changer_score_display_03 ()
	{
	}

	public virtual void Main ()
	{
	}

}
