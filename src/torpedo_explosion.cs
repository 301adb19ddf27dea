/*
 * Main, when run as a coroutine, waits self_destruct_time seconds, one by default, and then
 * destroys this object.
 */
using UnityEngine;
using System.Collections;

public class torpedo_explosion : MonoBehaviour
{
	public float self_destruct_time;

	public torpedo_explosion ()
	{
		self_destruct_time = 1;
	}

	public virtual void Update ()
	{
	}

	public virtual IEnumerator  Main ()
	{
		yield return new WaitForSeconds (self_destruct_time);
		Destroy (gameObject);
	}

}
