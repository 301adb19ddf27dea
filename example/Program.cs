/*
 * Builds a four-tile straight track with a locomotive and two wagons entirely in code, then steps
 * the engine through the HUD states level_prep, in_game, train_go, reset and delete, printing
 * positions and counts after each. Small helpers create the named, tagged and boxed objects, and
 * the static gui fields carry the state that the scripts read. Time advances only through
 * Engine.Run, where one second is 50 frames of 0.02 s. Clicks depend on the main camera, so it is
 * created first.
 */
using UnityEngine;

// The host's part for one small train level: it builds the level in code, as a scene would hold it,
// and plays it as a player would through the game's HUD, printing what happens.
static class Program
{
	const int tiles = 4;

	/// <summary>
	/// Adds an axis-aligned box of this size around the object's position; raycasts hit it either
	/// way, and a trigger box raises trigger messages only against an object with a Rigidbody or
	/// CharacterController.
	/// </summary>
	static void Box(GameObject g, Vector3 size, bool trigger)
	{
		var c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
	}

	static GameObject Node(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.transform.position = position;
		return g;
	}

	/// <summary>
	/// The prefab stays out of the scene, so it is never found, clicked or collided until
	/// Instantiate copies it; a copy keeps the tag, the waypoint_wagon type and the 1.2 by 0.5 by
	/// 1.2 trigger box.
	/// </summary>
	static GameObject Marker(string name, int type)
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.tag = "waypoint_0" + type;
		prefab.AddComponent<waypoint_wagon>().type = type;
		Box(prefab, new Vector3(1.2f, 0.5f, 1.2f), true);
		return prefab;
	}

	static train_segment_waypoint Wagon(int type, float z, GameObject next_segment)
	{
		GameObject g = Node("wagon_0" + type, new Vector3(0, 0, z), null, "wagon_0" + type);
		Box(g, Vector3.one, false);
		g.AddComponent<Rigidbody>();
		var wagon = g.AddComponent<train_segment_waypoint>();
		wagon.type = type;
		wagon.next_segment = next_segment;
		// Only the type-2 wagon gets a marker prefab, tagged waypoint_03; the last wagon has none.
		wagon.wagon_waypoint_prefab = type == 2 ? Marker("waypoint_03", 3) : null;
		return wagon;
	}

	/// <summary>
	/// Each frame the engine raycasts from the pointer and sends OnMouseOver to the nearest box
	/// hit, so the target must be the first box its ray enters. The button is down for one frame
	/// and up for the next two.
	/// </summary>
	static void Click(GameObject target)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Engine.SetMouseButton(0, true);
		Engine.Frame();
		Engine.SetMouseButton(0, false);
		Engine.Frame();
		Engine.Frame();
	}

	static string Pose(Component c) => c.name + " at " + c.transform.position;

	static void Main()
	{
		// Looking straight down from y 10, camera up maps to world +z. orthographicSize 8 over 600
		// pixels gives 16/600 units per pixel, so the view spans z -3.5 to 12.5 and x about ±10.7,
		// taking in the wagons and the last tile.
		GameObject camera = Node("camera", new Vector3(0, 10, 4.5f), null, "MainCamera");
		camera.transform.eulerAngles = new Vector3(90, 0, 0);
		camera.AddComponent<Camera>().orthographicSize = 8;

		GameObject particles = Engine.Prefab("particles");
		particles.AddComponent<selfDestruct>();
		var pieces = new track_piece[tiles];
		for (int i = 0; i < tiles; i++) {
			// Tile centres fall at z 3, 6, 9 and 12, so the 3-unit piece boxes meet edge to edge
			// without overlapping, since the overlap test uses strict comparisons.
			var at = new Vector3(0, 0, 3 * (i + 1));
			GameObject floor = Node("floor_tile_" + i, at);
			var tile = Node("tile_" + i, at, floor.transform).AddComponent<tile_placeable>();
			tile.parent_tile = floor.AddComponent<floor_tile>();
			tile.parent_tile.used = true;
			tile.particles = particles;
			tile.sound_click = new AudioClip { name = "click" };
			tile.gameObject.AddComponent<AudioSource>();
			GameObject piece = Node("piece_" + i, at, tile.transform);
			// The piece's top is at y 0.1, above the waypoint box's top at 0.05. A ray from y 10
			// enters the piece first (9.9 against 9.95), so the piece receives the mouse events.
			Box(piece, new Vector3(3, 0.2f, 3), false);
			tile.track = pieces[i] = piece.AddComponent<track_piece>();
			pieces[i].parent = tile;
			pieces[i].light_up_box = Node("light_up_box_" + i, at, piece.transform);
			pieces[i].light_up_box.AddComponent<Renderer>();
			// The last waypoint's box is small, so the train comes within cut_off_distance and stops there.
			GameObject point = Node("waypoint_" + i, at, piece.transform, "waypoint");
			point.AddComponent<Renderer>();
			point.AddComponent<waypoint>();
			// Against the locomotive's unit box, a 1.2 box overlaps while the centres are under
			// 1.1 apart in both x and z, and the 0.4 box only while they are under 0.7 apart.
			Box(point, i < tiles - 1 ? new Vector3(1.2f, 0.1f, 1.2f) : new Vector3(0.4f, 0.1f, 0.4f), true);
		}

		GameObject body = Node("locomotive", Vector3.zero, null, "Player");
		body.AddComponent<Rigidbody>();
		Box(body, Vector3.one, false);
		body.AddComponent<Renderer>();
		body.AddComponent<MeshFilter>();
		var locomotive = body.AddComponent<train_locomotive>();
		locomotive.wagon_waypoint_prefab = Marker("waypoint_02", 2);
		var colors = body.AddComponent<color_changer>();
		// Each public instance Material field gets its own Material named after the field. The
		// colour printed at level_prep is the renderer's material name, so it shows which field
		// ended up on the renderer.
		foreach (var field in typeof(color_changer).GetFields())
			if (field.FieldType == typeof(Material) && !field.IsStatic)
				field.SetValue(colors, new Material { name = field.Name });
		// This is stored before the first frame, so it is already set when Start runs in that
		// frame.
		PlayerPrefs.SetInt("locomotive_color", 3);
		train_segment_waypoint wagon_02 = Wagon(2, -1.5f, body);
		train_segment_waypoint wagon_03 = Wagon(3, -3, wagon_02.gameObject);
		var wagons = new[] { wagon_02, wagon_03 };

		GameObject music = Engine.Prefab("sound_source");
		music.AddComponent<AudioSource>();
		music.AddComponent<sound_source>().sound_normal = new AudioClip { name = "music" };
		Node("sound_source_manager", Vector3.zero).AddComponent<sound_source_manager>().gui_object = music;

		// Run(0.5) is 25 frames; the first of them runs Start on every behaviour added above.
		gui.state = "level_prep";
		Engine.Run(0.5f);
		System.Console.WriteLine("level_prep: locomotive colour " + body.renderer.material + ", " + Pose(locomotive) + ", " + Pose(wagon_02) + ", " + Pose(wagon_03));

		gui.state = "in_game";
		Engine.Frame();
		Click(pieces[1].gameObject);
		System.Console.WriteLine("in_game: clicked piece_1, its y angle is now " + pieces[1].transform.localEulerAngles.y);

		gui.state = "train_go";
		// FindObjectsOfType skips the marker prefabs, so the trail count covers only copies in the
		// scene.
		for (int second = 1; second <= 12; second++) {
			Engine.Run(1);
			System.Console.WriteLine("train_go " + second + " s: " + Pose(locomotive) + " (target " + locomotive.current_target + "), "
				+ Pose(wagon_02) + ", " + Pose(wagon_03) + ", trail markers " + Object.FindObjectsOfType<waypoint_wagon>().Length);
		}
		// Instantiate names a copy with "(Clone)". isPlaying is true only after Play with a clip
		// set.
		System.Console.WriteLine("music playing: " + GameObject.Find("sound_source(Clone)").GetComponent<AudioSource>().isPlaying);

		// The HUD's reset button: state "reset", and reset_train on the locomotive and each wagon.
		gui.state = "reset";
		// SendMessage calls reset_train on each behaviour of the object that defines it and passes
		// over the rest.
		body.SendMessage("reset_train");
		foreach (var wagon in wagons)
			wagon.gameObject.SendMessage("reset_train");
		// Anything passed to Destroy during the reset is removed at the end of its frame, so it is
		// gone before the count below.
		Engine.Run(0.5f);
		System.Console.WriteLine("reset: trail markers " + Object.FindObjectsOfType<waypoint_wagon>().Length);
		gui.state = "in_game";
		Engine.Run(1);
		System.Console.WriteLine("in_game: " + Pose(locomotive) + ", " + Pose(wagon_02) + ", " + Pose(wagon_03)
			+ ", start markers " + Object.FindObjectsOfType<waypoint_wagon>().Length);

		gui.track_type = "delete";
		// Zeroing the count first means the printed value shows only what the delete click
		// changes.
		gui.available_track_straight = 0;
		Click(pieces[0].gameObject);
		// Find ignores destroyed objects, so it gives null once tile_0 is gone.
		System.Console.WriteLine("delete: removed tile_0, available_track_straight " + gui.available_track_straight
			+ ", destroy_count " + PlayerPrefs.GetInt("destroy_count") + ", tile_0 gone " + (GameObject.Find("tile_0") == null));
	}
}
