/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class level_changer_score_display_final : MonoBehaviour
{
	public level_changer_score_display_final ()
	{
	}

	public virtual void Main ()
	{
	}

}
