using UnityEngine;

/// <summary>
/// A board square; used is true while a track piece stands on it.
/// </summary>
public class floor_tile : MonoBehaviour {
	public bool used;
}
