/*
 * Connects the game to the Kongregate page API and keeps the signed-in user's details. Awake asks
 * the page's support script to call OnKongregateAPILoaded on an object named
 * 'KongregateAPI(Clone)', the name Unity gives an instantiated copy of a prefab called
 * KongregateAPI. That callback fills the user fields, and OnGUI shows them in debug mode with a
 * small stat submitter.
 */
using UnityEngine;
using System.Collections;

public class KongregateAPI : MonoBehaviour
{
	/// <summary>
	/// Static, so the name is shared by every instance and keeps "Guest" until the callback runs.
	/// </summary>
	static public string username = "Guest";
	public bool debugmode = true;
	public bool isKongregate;
	public int userId;
	public string gameAuthToken = "";
	public string stat = "stat";
	public int statValue;
	

    public void OnKongregateAPILoaded(System.Object userInfoString)
    {
		isKongregate = true;
		Debug.Log("ON KONG");
		// Expects "id|name|token"; for example, "7|player|xyz" gives userId 7, username "player"
		// and token "xyz".
		var values = ((string)userInfoString).Split ('|');
		userId = int.Parse ( values[0] );
		username = values[1];
		gameAuthToken = values[2];
	}
	
	void OnGUI() {
		if (debugmode) {
			if (isKongregate) {
				GUILayout.Label ("Connected!");
				GUILayout.Label ("UserID: "+userId);
				GUILayout.Label ("UserName: "+username);
				GUILayout.Label ("gameAuthToken: "+gameAuthToken);
			} else {
				GUILayout.Label ("Not Connected");
			}
			GUILayout.BeginHorizontal ();
			stat = GUILayout.TextField (stat, GUILayout.Width (100));
			if (GUILayout.Button ("-")) {
				// Keeps the counter at zero or above: 0 - 1 = -1 becomes 0.
				statValue = Mathf.Max (0, statValue - 1);
			}
			GUILayout.Label (statValue.ToString ());
			if (GUILayout.Button ("+")) {
				statValue ++;
			}
			if (GUILayout.Button ("sumbit stat!")) {
				Application.ExternalCall ("kongregate.stats.submit", stat, statValue);
			}
			GUILayout.EndHorizontal ();
		}
	}
		
	
    // Don't destroy the gameobject when loading a new level
    void Awake() 
	{
        // Keeps the object across scene loads, so the callback target and the user data persist.
        DontDestroyOnLoad(this);
        DontDestroyOnLoad(transform.gameObject);
		Application.ExternalEval (
			"if(typeof(kongregateUnitySupport) != 'undefined'){" +
			" kongregateUnitySupport.initAPI('KongregateAPI(Clone)', 'OnKongregateAPILoaded');" +
            "}"
		);
	}
	
	void Update()
	{
		// Set every frame, so the spawner sees an API object already exists.
		kongregateAPI_controller.api_active = true;
	}
	
	IEnumerator Main()
	{
		yield return new WaitForSeconds (0.1f);
	}
}
