using UnityEngine;
using System;

[Serializable]
public class toggling : MonoBehaviour
{
	
    public bool bt_01_toggle;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// The toggle's return value only ever sets bt_01_toggle to true, never back to false.
    /// </summary>
    public virtual void OnGUI()
    {
        if (GUI.Toggle(new Rect(100, 100, 100, 100), bt_01_toggle, "destroy"))
        {
            bt_01_toggle = true;
        }
    }
}
