/*
 * Destroys its own game object when a collider tagged hero enters its trigger.
 */
using UnityEngine;

public class obstacle : MonoBehaviour
{
	public obstacle ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("hero")) 
			Destroy (gameObject);
	}

	public virtual void Main ()
	{
	}

}
