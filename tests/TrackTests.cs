/*
 * Checks how placed track pieces and checkpoint switchers react to clicks, pointing and the train.
 * Each test builds its objects with the Scene helpers, then sets gui.state and the other gui
 * fields before the frame or click that depends on them. Tests advance time with Engine.Frame and
 * Engine.Run, and aim input with Click and Point. Clicking only turns pieces in in_game.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Placed track tiles, switchers and checkpoints.
/// </summary>
public class TrackTests : Scene {
	// A floor tile holding a placed piece, as the board holds one.
	static tile_placeable Tile (string type, float x) {
		// The floor and the tile are two nodes at the same x. The floor holds the floor_tile and
		// is the tile's parent, so deleting the tile can clear parent_tile.used while the floor is
		// kept for the assertion.
		GameObject floor = Node(x);
		var tile = Node(x).AddComponent<tile_placeable>();
		tile.transform.parent = floor.transform;
		tile.gameObject.AddComponent<AudioSource>();
		tile.type = type;
		tile.parent_tile = floor.AddComponent<floor_tile>();
		tile.parent_tile.used = true;
		// Only the track node gets a box, so it is the object the tests click and point at. It is
		// a child of the tile, so it turns and is deleted with the tile.
		tile.track = Node(x, box: 1).AddComponent<track_piece>();
		tile.track.transform.parent = tile.transform;
		// Delete mode switches this Renderer's enabled flag, so it must exist.
		tile.track.light_up_box = Node(x);
		tile.track.light_up_box.AddComponent<Renderer>();
		// A bare node whose y angle is checked against the track's turn.
		tile.switcher = Node(x);
		return tile;
	}

	[Fact]
	public void a_click_in_game_turns_the_track () {
		Camera();
		tile_placeable tile = Tile("straight", 0);
		gui.state = "in_game";
		Engine.Frame();
		Click(tile.track.gameObject);
		// Each click adds 90 degrees to the local y angle: 0 to 90, then 90 to 180.
		Assert.Equal(90, tile.track.transform.localEulerAngles.y);
		Click(tile.track.gameObject);
		Assert.Equal(180, tile.track.transform.localEulerAngles.y);
	}

	[Fact]
	public void Only_turnable_pieces_turn_and_only_in_game () {
		Camera();
		// The pieces sit two units either side of the origin, so each click reaches only its own
		// piece.
		tile_placeable crossing = Tile("crossing", -2), split = Tile("split_left", 2);
		gui.state = "level_prep";
		Click(split.track.gameObject);
		// In level_prep the click is ignored and the split stays at 0.
		Assert.Equal(0, split.track.transform.localEulerAngles.y);
		gui.state = "in_game";
		Click(split.track.gameObject);
		Click(crossing.track.gameObject);
		// In in_game the split and its switcher both turn to 90, while the crossing stays at 0.
		Assert.Equal(90, split.track.transform.localEulerAngles.y);
		Assert.Equal(90, split.switcher.transform.localEulerAngles.y);
		Assert.Equal(0, crossing.track.transform.localEulerAngles.y);
	}

	[Fact]
	public void delete_mode_removes_the_tile_and_returns_the_piece () {
		Camera();
		tile_placeable tile = Tile("ramp", 0);
		// Deleting the tile spawns this prefab, so it must be set for the count at the end.
		tile.particles = Prefab<selfDestruct>();
		gui.state = "in_game";
		gui.track_type = "delete";
		gui.delete_track = true;
		Engine.Frame();
		// Delete mode needs both track_type "delete" and delete_track. The light-up box stays off
		// until the piece is pointed at.
		Assert.False(tile.track.light_up_box.renderer.enabled);
		Point(tile.track.gameObject);
		Engine.Frame();
		Assert.True(tile.track.light_up_box.renderer.enabled);
		Click(tile.track.gameObject);
		// A destroyed Unity object compares as false. One click also frees the floor tile and
		// leaves delete mode. It returns one straight piece even though the tile was a ramp, and
		// raises destroy_count in PlayerPrefs.
		Assert.False(tile);
		Assert.False(tile.parent_tile.used);
		Assert.False(gui.delete_track);
		Assert.Equal(1, gui.available_track_straight);
		Assert.Equal(1, PlayerPrefs.GetInt("destroy_count"));
		Assert.Equal(1, Count<selfDestruct>());
	}

	static checkpoint_switcher Switcher () {
		var switcher = Node(box: 1).AddComponent<checkpoint_switcher>();
		switcher.gameObject.AddComponent<Renderer>();
		switcher.material_normal = new Material();
		switcher.material_light_up = new Material();
		switcher.checkpoints_left = Node().AddComponent<checkpoint_activator>();
		switcher.checkpoints_right = Node().AddComponent<checkpoint_activator>();
		// The switcher starts at y 90 with separate left and right activators and two distinct
		// materials, so the tests can tell which one is applied.
		switcher.transform.localEulerAngles = new Vector3(0, 90, 0);
		return switcher;
	}

	[Fact]
	public void a_click_flips_the_switcher () {
		Camera();
		checkpoint_switcher switcher = Switcher();
		gui.state = "in_game";
		Engine.Frame();
		Assert.False(switcher.checkpoints_right.activated);
		Click(switcher.gameObject);
		Assert.Same(switcher.material_light_up, switcher.renderer.material);
		Assert.Equal("right", switcher.direction);
		Assert.Equal(0, switcher.transform.localEulerAngles.y);
		Assert.False(switcher.checkpoints_left.activated);
		// One click lights the switcher, turns it to y 0, sets direction "right" and activates
		// only the right checkpoints.
		Assert.True(switcher.checkpoints_right.activated);
		// With the mouse moved to zero, the next frame brings back the normal material. A second
		// click turns it back to "left" at 90.
		Input.mousePosition = Vector3.zero;
		Engine.Frame();
		Assert.Same(switcher.material_normal, switcher.renderer.material);
		Click(switcher.gameObject);
		Assert.Equal("left", switcher.direction);
		Assert.Equal(90, switcher.transform.localEulerAngles.y);
	}

	static waypoint Waypoint (float z) {
		GameObject g = Node(0, 0, z, "waypoint");
		g.AddComponent<Renderer>();
		return g.AddComponent<waypoint>();
	}

	[Fact]
	public void the_locomotive_entering_a_checkpoint_switches_its_waypoints_off_for_a_while () {
		var checkpoint = Node(box: 1, trigger: true).AddComponent<checkpoint_activator>();
		checkpoint.delay = 1;
		checkpoint.waypoint_a_01 = Waypoint(5);
		checkpoint.waypoint_a_03 = Waypoint(8);
		// The train is a Player-tagged box with a Rigidbody, placed at z -3 so the first frame
		// runs outside the trigger. Moving it to the origin on the next frame makes it enter.
		GameObject train = Node(0, 0, -3, "Player", 1);
		train.AddComponent<Rigidbody>();
		gui.state = "train_go";
		Engine.Frame();
		train.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.Equal("waypoint_inactive", checkpoint.waypoint_a_01.tag);
		Assert.Equal("waypoint_inactive", checkpoint.waypoint_a_03.tag);
		// Entry retags both waypoints waypoint_inactive. After one second, equal to delay, they
		// are waypoint again.
		Engine.Run(1);
		Assert.Equal("waypoint", checkpoint.waypoint_a_01.tag);
		Assert.Equal("waypoint", checkpoint.waypoint_a_03.tag);
	}

	[Fact]
	public void Switchers_and_checkpoints_rest_outside_their_rules () {
		Camera();
		checkpoint_switcher switcher = Switcher();
		checkpoint_activator checkpoint = switcher.checkpoints_right;
		// Gives the right checkpoint a unit trigger so the train can enter it.
		Box(checkpoint.gameObject, 1, true);
		checkpoint.waypoint_a_01 = Waypoint(5);
		GameObject train = Node(0, 0, -3, "Player", 1);
		train.AddComponent<Rigidbody>();
		gui.state = "train_go";
		// In train_go the click is ignored: direction stays "left" and the renderer keeps the null
		// material, since Switcher never gives it one.
		Click(switcher.gameObject);
		Assert.Equal("left", switcher.direction);
		Assert.Null(switcher.renderer.material);
		train.transform.position = Vector3.zero;
		Engine.Frame();
		// The right checkpoint was never activated, so the train entering it leaves the waypoint's
		// tag alone.
		Assert.Equal("waypoint", checkpoint.waypoint_a_01.tag);
	}
}
