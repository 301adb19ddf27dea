/*
 * Checks the train's motion: the locomotive steering through waypoint-tagged triggers, waypoint
 * wagons following markers, a follow wagon closing on its follow point, reset, orientation and
 * saved colours. Movement happens in train_go only. Waypoint wagons also wait on the static
 * train_locomotive.train_is_moving, which tests set directly when no locomotive exists. The
 * locomotive drops type 2 markers and each wagon drops type 3 markers. So a type 2 wagon follows
 * the locomotive's trail, and its own markers appear under the waypoint_03 tag.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The locomotive and its wagons.
/// </summary>
public class TrainTests : Scene {
	static GameObject Marker (int type) {
		// Markers are 1.2-unit triggers whose prefab name ends in the type number.
		GameObject prefab = Box(Prefab<waypoint_wagon>("waypoint_0" + type), 1.2f, true);
		prefab.GetComponent<waypoint_wagon>().type = type;
		return prefab;
	}

	static train_locomotive Locomotive () {
		GameObject body = Node(tag: "Player", box: 1);
		body.AddComponent<Rigidbody>();
		var locomotive = body.AddComponent<train_locomotive>();
		locomotive.wagon_waypoint_prefab = Marker(2);
		return locomotive;
	}

	static train_segment_waypoint Wagon (int type, float z) {
		GameObject body = Node(0, 0, z, "wagon_0" + type, 1);
		body.AddComponent<Rigidbody>();
		var wagon = body.AddComponent<train_segment_waypoint>();
		wagon.type = type;
		wagon.wagon_waypoint_prefab = Marker(3);
		// next_segment is put 20 units behind, so the speed-up near the next segment never starts
		// in these tests.
		wagon.next_segment = Node(0, 0, -20);
		return wagon;
	}

	static GameObject Waypoint (float x, float z, float size) {
		// Size sets the trigger box, so the last waypoint of the first test is only 0.2 across.
		GameObject g = Node(x, 0, z, "waypoint", size, true);
		g.AddComponent<Renderer>();
		g.AddComponent<waypoint>();
		return g;
	}

	[Fact]
	public void the_locomotive_drives_through_waypoints_and_stops_at_the_last () {
		train_locomotive locomotive = Locomotive();
		GameObject first = Waypoint(0, 3, 1.2f), last = Waypoint(3, 4, 0.2f);
		gui.state = "train_go";
		Engine.Run(1.5f);
		Assert.False(first.renderer.enabled);
		// After 1.5 seconds the first waypoint is hidden but still the target, and five markers
		// exist.
		Assert.Same(first, locomotive.current_target);
		Assert.True(train_locomotive.train_is_moving);
		Assert.Equal(5, Count<waypoint_wagon>());
		Engine.Run(1);
		Assert.Equal("waypoint_inactive", first.tag);
		// One second later the first waypoint is waypoint_inactive and the locomotive targets the
		// last.
		Assert.Same(last, locomotive.current_target);
		Engine.Run(5);
		Assert.False(train_locomotive.train_is_moving);
		Assert.InRange(Vector3.Distance(locomotive.transform.position, last.transform.position), 0.9f, 1);
		// The train ends stopped 0.9 to 1 unit from the last waypoint, facing mostly +x, toward
		// its x of 3.
		Assert.True(locomotive.transform.forward.x > 0.5f);
	}

	[Fact]
	public void a_wagon_follows_its_markers_and_drops_its_own () {
		train_segment_waypoint wagon = Wagon(2, 0);
		GameObject prefab = Marker(2);
		// Two type 2 markers lie ahead of the wagon, at z 2 and z 4.
		var near = (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, 2), Quaternion.identity);
		Object.Instantiate(prefab, new Vector3(0, 0, 4), Quaternion.identity);
		gui.state = "train_go";
		train_locomotive.train_is_moving = true;
		Engine.Run(2);
		Assert.False(near);
		// The near marker is destroyed on reaching it. 1.96 is two seconds at the 49 * 0.02 = 0.98
		// per second used in the next test.
		Assert.Equal(1.96f, wagon.transform.position.z, 0.01f);
		Assert.Equal(7, GameObject.FindGameObjectsWithTag("waypoint_03").Length);
		train_locomotive.train_is_moving = false;
		Engine.Run(1);
		// With train_is_moving false the wagon does not move.
		Assert.Equal(1.96f, wagon.transform.position.z, 0.01f);
	}

	[Fact]
	public void Wagons_speed_up_near_the_next_segment_and_pass_start_markers () {
		train_segment_waypoint wagon = Wagon(3, 0);
		wagon.next_segment.transform.position = new Vector3(0, 0, -0.5f);
		// Parented 0.5 behind the wagon, the next segment always stays near. The wagon then runs
		// 1.25 times faster: 0.98 * 1.25 = 1.225 after one second.
		wagon.next_segment.transform.parent = wagon.transform;
		var start = Node(0, 0, 5, box: 1.2f, trigger: true).AddComponent<waypoint_start>();
		start.type = 3;
		gui.state = "level_prep";
		Engine.Frame();
		// A frame in level_prep tags the type 3 start marker waypoint_03.
		Assert.Equal("waypoint_03", start.tag);
		gui.state = "train_go";
		train_locomotive.train_is_moving = true;
		Engine.Run(1);
		Assert.Equal(49 * 0.02f * 1.25f, wagon.transform.position.z, 0.01f);
		Engine.Run(4);
		Assert.Equal("waypoint_inactive", start.tag);
		// Once passed, the start marker is retagged waypoint_inactive and no waypoint_03 objects
		// remain.
		Assert.Empty(GameObject.FindGameObjectsWithTag("waypoint_03"));
	}

	[Fact]
	public void reset_puts_the_train_back () {
		train_locomotive locomotive = Locomotive();
		train_segment_waypoint wagon = Wagon(2, -1.5f);
		GameObject waypoint = Waypoint(2, 2, 1.2f);
		gui.state = "train_go";
		Engine.Run(3);
		Assert.Equal("waypoint_inactive", waypoint.tag);
		Assert.NotEqual(0, wagon.transform.eulerAngles.y);
		gui.state = "reset";
		locomotive.gameObject.SendMessage("reset_train");
		wagon.gameObject.SendMessage("reset_train");
		// In the reset state, half a second after reset_train the locomotive is back at the
		// origin. Both bodies face y 0, and no marker is left ahead of z 0.
		Engine.Run(0.5f);
		Assert.Equal(Vector3.zero, locomotive.transform.position);
		Assert.Equal(0, locomotive.transform.eulerAngles.y);
		Assert.Equal(0, wagon.transform.eulerAngles.y);
		Assert.All(Object.FindObjectsOfType<waypoint_wagon>(), marker => Assert.True(marker.transform.position.z <= 0));
		gui.state = "in_game";
		Engine.Run(0.5f);
		// Back in in_game, the wagon returns to its start z of -1.5 and the waypoint becomes
		// active again.
		Assert.Equal(new Vector3(0, 0, -1.5f), wagon.transform.position);
		Assert.Equal("waypoint", waypoint.tag);
		Assert.Equal(2, Count<waypoint_wagon>());
	}

	[Fact]
	public void a_follow_wagon_closes_up_on_its_follow_point_while_the_train_goes () {
		GameObject body = Node();
		body.AddComponent<CharacterController>();
		var wagon = body.AddComponent<train_segment_follow>();
		wagon.follow_point = Node(0, 0, 2).transform;
		wagon.look_at_point = Node(5, 0, 0).transform;
		gui.state = "in_game";
		Engine.Run(1);
		// In in_game the follow wagon stays put.
		Assert.Equal(Vector3.zero, body.transform.position);
		gui.state = "train_go";
		Engine.Run(2);
		// After two seconds of train_go it is within 0.2 to 0.25 of the follow point at z 2 and
		// faces look_at_point.
		Assert.InRange(Vector3.Distance(body.transform.position, wagon.follow_point.position), 0.2f, 0.25f);
		Assert.Equal(1, Vector3.Dot(body.transform.forward, (wagon.look_at_point.position - body.transform.position).normalized), 3);
		wagon.reset_train();
		// reset_train moves it to the origin at once, without a frame.
		Assert.Equal(Vector3.zero, body.transform.position);
	}

	[Fact]
	public void the_locomotive_takes_its_orientation_from_mesh_marker_and_target () {
		train_locomotive locomotive = Locomotive();
		locomotive.self = locomotive.gameObject.AddComponent<MeshFilter>();
		locomotive.mesh_west = new Mesh();
		gui.player_orientation = "west";
		locomotive.change_mesh_orientation();
		// With player_orientation "west" the west mesh is applied.
		Assert.Same(locomotive.mesh_west, locomotive.self.mesh);
		Node(-9, 0, 0, "orientation_marker");
		Node(3, 0, 0, "orientation_marker");
		// With markers at x -9 and 3, the locomotive at the origin ends up facing +x.
		locomotive.orient_to_marker();
		Assert.Equal(1, locomotive.transform.forward.x, 3);
		locomotive.current_target = Node();
		locomotive.current_target.transform.eulerAngles = new Vector3(0, 45, 0);
		locomotive.adjust_orientation();
		// adjust_orientation copies the target's y angle of 45.
		Assert.Equal(45, locomotive.transform.eulerAngles.y, 3);
	}

	static color_changer Painted (int color) {
		// The colour is saved before the changer exists, so the first frame reads it.
		PlayerPrefs.SetInt("locomotive_color", color);
		var changer = Node().AddComponent<color_changer>();
		changer.gameObject.AddComponent<Renderer>().material = new Material();
		changer.color_05 = new Material();
		changer.color_05_light_up = new Material();
		Engine.Frame();
		return changer;
	}

	[Fact]
	public void the_saved_colour_paints_the_locomotive () {
		// Colour 5 applies color_05 and stores it and its light-up material in the static chosen
		// fields.
		color_changer changer = Painted(5);
		Assert.Same(changer.color_05, changer.renderer.material);
		Assert.Same(changer.color_05, color_changer.chosen_color_normal);
		Assert.Same(changer.color_05_light_up, color_changer.chosen_color_light_up);
		Material painted = changer.renderer.material;
		changer = Painted(13);
		Assert.NotSame(changer.color_05, changer.renderer.material);
		// With colour 13 the renderer does not get color_05, and the static chosen_color_normal
		// keeps the earlier material.
		Assert.Same(painted, color_changer.chosen_color_normal);
	}
}
