/*
 * Base class for the tests, which rebuilds objects in code on a fresh Engine. Its constructor runs
 * before every test and clears the engine and the game's static fields, since statics would
 * otherwise leak between tests. Parallel runs are disabled for the whole assembly because Engine
 * and these statics are shared. The helpers build tagged nodes with optional box colliders,
 * prefabs carrying one component, a main camera, and pointer aiming and clicks.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects in code as a scene would hold them; each test starts from an empty scene.
/// </summary>
public abstract class Scene {
	protected Scene () {
		Engine.Reset();
		// Static game state outlives objects and levels, so it is put back to its starting values
		// here.
		gui.state = gui.track_type = gui.player_orientation = null;
		gui.demo = gui.delete_track = false;
		gui.available_track_straight = 0;
		train_locomotive.train_is_moving = false;
		sound_source.music_on = true;
		sound_source_manager.sound_activated = false;
		kongregateAPI_controller.api_active = false;
		hero.distance = 0;
	}

	protected static GameObject Box (GameObject g, float size, bool trigger = false) {
		var c = g.AddComponent<Collider>();
		c.size = Vector3.one * size;
		c.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// A box of 0 means no collider. Any positive size adds a cube collider, a trigger when asked.
	/// </summary>
	protected static GameObject Node (float x = 0, float y = 0, float z = 0, string tag = "Untagged", float box = 0, bool trigger = false) {
		var g = new GameObject("node") { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return box > 0 ? Box(g, box, trigger) : g;
	}

	/// <summary>
	/// The prefab is named after the component type, so tests can find clones by that name, for
	/// example "KongregateAPI(Clone)".
	/// </summary>
	protected static GameObject Prefab<T> (string tag = "Untagged") where T : Component, new() {
		GameObject prefab = Engine.Prefab(typeof(T).Name);
		prefab.tag = tag;
		prefab.AddComponent<T>();
		return prefab;
	}

	protected static int Count<T> () where T : Component => Object.FindObjectsOfType<T>().Length;

	// The main camera, looking straight down on the board from y = 10.
	protected static GameObject Camera () {
		GameObject camera = Node(0, 10, 0, "MainCamera");
		// Euler x = 90 turns forward (0, 0, 1) onto −y.
		camera.transform.eulerAngles = new Vector3(90, 0, 0);
		camera.AddComponent<Camera>();
		return camera;
	}

	protected static void Point (GameObject target) {
		// Needs a MainCamera-tagged camera, such as the one from Camera(), or Camera.main has
		// nothing to project with.
		Input.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint(target.transform.position);
	}

	/// <summary>
	/// Two frames: one with button 0 down, one with it up, so both the press and the release edge
	/// are seen.
	/// </summary>
	protected static void Click (GameObject target) {
		Point(target);
		Engine.SetMouseButton(0, true);
		Engine.Frame();
		Engine.SetMouseButton(0, false);
		Engine.Frame();
	}
}
