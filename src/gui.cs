using UnityEngine;

/// <summary>
/// The game's HUD state, shared by the scripts through static fields.
/// </summary>
public class gui : MonoBehaviour {
	public static string state;
	public static string track_type;
	public static string player_orientation;
	public static bool delete_track;
	public static bool demo;
	public static int available_track_straight;
	public static int available_track_curved;
	public static int available_track_crossing;
	public static int available_track_split_right;
	public static int available_track_split_left;
	public static int available_track_curved_double;
}
