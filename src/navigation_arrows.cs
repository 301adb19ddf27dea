/*
 * MonoBehaviour whose constructor and virtual Main method are both empty.
 */
using UnityEngine;

public class navigation_arrows : MonoBehaviour
{
	public navigation_arrows ()
	{
	}

	public virtual void Main ()
	{
	}

}
