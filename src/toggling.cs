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
    /// The toggle's result is kept, so a click sets bt_01_toggle and another clears it.
    /// </summary>
    public virtual void OnGUI()
    {
        bt_01_toggle = GUI.Toggle(new Rect(100, 100, 100, 100), bt_01_toggle, "destroy");
    }
}
