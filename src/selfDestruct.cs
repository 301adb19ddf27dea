/*
 * Destroys its own game object once delay seconds have passed after Start; Update does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class selfDestruct : MonoBehaviour
{
	
    public float delay = 1;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        UnityEngine.Object.Destroy(gameObject);
    }
    
    public virtual void Update()
    {
    }
}
