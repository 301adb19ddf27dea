/*
 * Tests for single game components, each built in a few lines on the Scene base. A test sets axes,
 * buttons, keys or the pointer through Engine and Input, then advances simulated time with
 * Engine.Run or single frames with Engine.Frame. It then checks poses, component fields, counts of
 * live objects, drawn GUI texts or recorded page calls. The expected numbers are the only
 * statement of each component's speeds and timings here, so changing a component's tuning means
 * changing these figures.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The smaller pieces.
/// </summary>
public class PieceTests : Scene {
	/// <summary>
	/// Gives the ship a tagged cannonball prefab so shots can be counted with
	/// FindGameObjectsWithTag, plus four launch points parented under it so they follow its pose.
	/// </summary>
	static airship Airship () {
		var ship = Node().AddComponent<airship>();
		ship.cannonball = Engine.Prefab("cannonball");
		ship.cannonball.tag = "bullet";
		ship.launch_point_01 = Node().transform;
		ship.launch_point_02 = Node().transform;
		ship.launch_point_03 = Node().transform;
		ship.launch_point_04 = Node().transform;
		foreach (Transform point in new[] { ship.launch_point_01, ship.launch_point_02, ship.launch_point_03, ship.launch_point_04 })
			point.parent = ship.transform;
		return ship;
	}

	[Fact]
	public void the_airship_flies_turns_banks_and_fires () {
		airship ship = Airship();
		Engine.SetAxis("Horizontal", 1);
		// Half a second at full right input should give about 20 degrees per second of yaw, 10 of
		// bank and 20 units per second of travel: 10, 5 and 10 after 0.5 s.
		Engine.Run(0.5f);
		Vector3 angles = ship.transform.localEulerAngles;
		Assert.Equal(0, angles.x);
		Assert.Equal(10, angles.y, 0.1f);
		Assert.Equal(5, angles.z, 0.1f);
		Assert.Equal(10, ship.transform.position.magnitude, 0.1f);
		Engine.SetButton("Jump", true);
		Engine.Run(0.5f);
		// One shot from each of the four launch points gives 4 bullets. A short further run is
		// enough for a second volley of four.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("bullet").Length);
		Engine.Run(0.04f);
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("bullet").Length);
	}

	[Fact]
	public void The_airship_banks_at_most_30_degrees_and_eases_back () {
		airship ship = Airship();
		Engine.SetAxis("Horizontal", -1);
		Engine.Run(4);
		// Four seconds at full left bank stop at −30 degrees, which localEulerAngles reports as
		// 330. One second with no input then brings it halfway back, to −15, which reads as 345.
		Assert.Equal(330, ship.transform.localEulerAngles.z, 0.01f);
		Engine.SetAxis("Horizontal", 0);
		Engine.Run(1);
		Assert.Equal(345, ship.transform.localEulerAngles.z, 0.1f);
	}

	[Fact]
	public void The_guns_aim_at_the_nearest_enemy_in_range_within_their_arc () {
		airship ship = Airship();
		ship.speed_forward = 0;
		GameObject enemy = Node(20, 0, 0, "enemy");
		Engine.Frame();
		// An enemy at x = 20 leaves the first gun at rest, so that position is out of range or
		// arc.
		Assert.Equal(0, ship.launch_point_01.localEulerAngles.y);
		enemy.transform.position = new Vector3(5, 0, 5);
		Node(-5, 0, -6, "enemy");
		// The enemy at (5, 0, 5) is about 7.07 away, nearer than the one at (−5, 0, −6) at about
		// 7.81. The guns are expected to pick the nearer one.
		Engine.Frame();
		Assert.Equal(67.5f, ship.launch_point_03.localEulerAngles.y, 0.01f);
		enemy.transform.position = new Vector3(-5, 0, 5);
		Engine.Frame();
		// 292.5 is −67.5, the mirror of the 67.5 expected for the enemy at (5, 0, 5).
		Assert.Equal(292.5f, ship.launch_point_04.localEulerAngles.y, 0.01f);
		enemy.transform.position = new Vector3(5, 0, -1);
		Engine.Frame();
		// 101.31 is the bearing of (5, 0, −1) from +z toward +x: atan2(5, −1) in degrees.
		Assert.Equal(101.31f, ship.launch_point_02.localEulerAngles.y, 0.01f);
	}

	[Fact]
	public void the_runner_runs_jumps_falls_and_clears_obstacles () {
		GameObject runner = Node(tag: "hero", box: 1);
		runner.AddComponent<Rigidbody>();
		runner.AddComponent<hero>();
		Node(0, -1, 0, "ground", 1.2f, true).GetComponent<Collider>().size = new Vector3(100, 1.2f, 1);
		Node(3, 0, 0, box: 1, trigger: true).AddComponent<obstacle>();
		// Another trigger along the run must not unground the runner.
		Node(0, 0, 0, box: 1, trigger: true).GetComponent<Collider>().size = new Vector3(100, 1, 1);
		var view = Node(0, 3, -5).AddComponent<main_camera>();
		view.target = runner;
		Engine.Run(1);
		// One second of running covers 5 units and adds 50 to the static hero.distance, which the
		// Scene constructor resets. The obstacle at x = 3 is passed on the way and must be gone.
		Assert.Equal(5, runner.transform.position.x, 0.01f);
		Assert.Equal(0, runner.transform.position.y);
		Assert.Equal(50, hero.distance);
		Assert.Equal(0, Count<obstacle>());
		Assert.Equal(new Vector3(-2, 0.84f, -5), view.transform.position);
		// A dot product of 1 between the camera's forward and the direction to the runner means
		// the camera looks straight at it.
		Assert.Equal(1, Vector3.Dot(view.transform.forward, (runner.transform.position - view.transform.position).normalized), 3);
		Engine.SetButton("Jump", true);
		Engine.Run(0.5f);
		// Half a second with Jump held lifts the runner 2.5 units. Releasing for another half
		// second should land it back on the ground.
		Assert.Equal(2.5f, runner.transform.position.y, 0.01f);
		Assert.False(runner.GetComponent<hero>().grounded);
		Engine.SetButton("Jump", false);
		Engine.Run(0.5f);
		Assert.True(runner.GetComponent<hero>().grounded);
		Assert.InRange(runner.transform.position.y, 0, 0.1f);
	}

	[Fact]
	public void the_homing_missile_turns_toward_its_target_and_a_click_picks_another () {
		Camera();
		var missile = Node(0, 0, -3).AddComponent<homing_missile>();
		missile.target = Node(9, 0, -3).transform;
		GameObject other = Node(-4, 0, 4, box: 1);
		Engine.Run(0.5f);
		// The target lies along +x, at yaw 90. After 0.5 s the missile should have turned partway
		// and still be moving forward.
		Assert.InRange(missile.transform.eulerAngles.y, 20, 89);
		Assert.True(missile.transform.position.z > -3);
		// A Fire1 press with the pointer on another box is expected to retarget the missile to it.
		Point(other);
		Engine.SetButton("Fire1", true);
		Engine.Frame();
		Assert.Same(other.transform, missile.target);
	}

	[Fact]
	public void the_test_torpedo_waits_then_chases_and_explodes_on_contact () {
		GameObject target = Node(2.7f, -2.7f, 5, box: 1, trigger: true);
		target.AddComponent<test_target>();
		var torpedo = Node(box: 1).AddComponent<test_torpedo>();
		torpedo.gameObject.AddComponent<Rigidbody>();
		torpedo.a_target = target.transform;
		torpedo.explosion = Prefab<torpedo_explosion>().transform;
		Engine.Run(0.24f);
		// Before its wait ends the torpedo has not moved. The target's expected coordinates, 2 and
		// −2, are 2.7 and −2.7 with the fractions dropped toward zero.
		Assert.Equal(Vector3.zero, torpedo.transform.position);
		Assert.Equal(2, test_target.coordinates_x);
		Assert.Equal(-2, test_target.coordinates_y);
		Engine.Run(1);
		Assert.False(torpedo);
		Assert.Equal(1, Count<torpedo_explosion>());
	}

	static torpedo_enemy_homing_to_target EnemyTorpedo (GameObject target) {
		var torpedo = Node(box: 1).AddComponent<torpedo_enemy_homing_to_target>();
		torpedo.gameObject.AddComponent<Rigidbody>();
		torpedo.gameObject.AddComponent<Renderer>();
		torpedo.speed = 5;
		torpedo.current_target = target.transform;
		torpedo.explosion = Prefab<torpedo_explosion>().transform;
		return torpedo;
	}

	[Fact]
	public void the_enemy_torpedo_aims_once_and_explodes_on_a_defence_target () {
		torpedo_enemy_homing_to_target torpedo = EnemyTorpedo(Node(8, 0, 5, "defence_target", 1, true));
		// At speed 5 for 0.98 s the torpedo runs straight to z = 4.9. Just past z = 5 it turns
		// once to face +x, where the target at (8, 0, 5) lies.
		Engine.Run(0.98f);
		Assert.Equal(4.9f, torpedo.transform.position.z, 0.01f);
		Engine.Run(0.04f);
		Assert.Equal(1, torpedo.transform.forward.x, 0.01f);
		Engine.Run(1.5f);
		Assert.Equal(1, Count<torpedo_explosion>());
		// After exploding, the torpedo is hidden but still alive. It is removed about a second
		// later.
		Assert.False(torpedo.renderer.enabled);
		Assert.True(torpedo);
		Engine.Run(1);
		Assert.False(torpedo);
	}

	[Fact]
	public void The_enemy_torpedo_also_explodes_when_its_time_is_up () {
		torpedo_enemy_homing_to_target torpedo = EnemyTorpedo(Node(0, 0, 90, "enemy", 1, true));
		torpedo.self_destruct_delay = 1;
		// With self_destruct_delay 1, the explosion must come between 1.98 and 2.02 s, not at 1 s.
		Engine.Run(1.98f);
		Assert.Equal(0, Count<torpedo_explosion>());
		Engine.Run(0.04f);
		Assert.Equal(1, Count<torpedo_explosion>());
		Assert.False(torpedo.renderer.enabled);
	}

	[Fact]
	public void translation_moves_forward_at_its_random_speed () {
		var mover = Node().AddComponent<translation>();
		Engine.Run(1);
		Assert.InRange(mover.speed, 3, 10);
		// Starting at the origin, one second of travel along +z places the object at z equal to
		// its speed.
		Assert.Equal(mover.speed, mover.transform.position.z, 0.001f);
	}

	[Fact]
	public void ten_bullets_destroy_an_enemy_which_drops_money () {
		var enemy = Node(box: 1, trigger: true).AddComponent<enemy_test>();
		enemy.money_01 = Engine.Prefab("money");
		enemy.money_01.tag = "money";
		GameObject bullet = Node(0, 0, -5, "bullet", 1);
		bullet.AddComponent<Rigidbody>();
		for (int hit = 1; hit <= 10; hit++) {
			// Each hit moves the bullet into the enemy's box and then 5 units away. Leaving
			// between hits lets every entry count as a fresh contact worth 10 health.
			bullet.transform.position = Vector3.zero;
			Engine.Frame();
			bullet.transform.position = new Vector3(0, 0, -5);
			Engine.Frame();
			Assert.Equal(100 - 10 * hit, enemy.health);
		}
		Assert.False(enemy);
		Assert.Single(GameObject.FindGameObjectsWithTag("money"));
	}

	[Fact]
	public void Enemy_health_stays_within_0_and_100 () {
		var enemy = Node(box: 1, trigger: true).AddComponent<enemy_test>();
		enemy.money_01 = Engine.Prefab("money");
		enemy.health = 5;
		GameObject bullet = Node(tag: "bullet", box: 1);
		bullet.AddComponent<Rigidbody>();
		Engine.Frame();
		// A hit of 10 on 5 remaining health must clamp to 0, not go to −5.
		Assert.Equal(0, enemy.health);
	}

	[Fact]
	public void a_held_press_drags_the_object_under_the_pointer_across_x_and_z () {
		Camera().AddComponent<drag_drop_controller>();
		GameObject held = Node(1, 0.5f, 1, box: 1);
		Point(held);
		Engine.SetButton("Fire1", true);
		Engine.Frame();
		Input.mousePosition += new Vector3(60, 30, 0);
		Engine.Frame();
		// Under the downward camera, a pointer move of 60 by 30 pixels shifts the held box by 1 on
		// x and 0.5 on z. The y of 0.5 is kept.
		Assert.Equal(new Vector3(2, 0.5f, 1.5f), held.transform.position);
		Engine.SetButton("Fire1", false);
		Engine.Frame();
		Input.mousePosition += new Vector3(60, 30, 0);
		Engine.Frame();
		Assert.Equal(new Vector3(2, 0.5f, 1.5f), held.transform.position);
	}

	[Fact]
	public void the_pointer_at_an_edge_or_corner_pans_the_camera_that_way () {
		var view = Node().AddComponent<camera_movement>();
		// each second at an edge adds to where the camera stands
		var expected = new (float x, float y, float moved_x, float moved_y)[] {
			(0, 300, -5, 0), (400, 0, -5, -5), (800, 600, 0, 0), (400, 300, 0, 0) };
		// Each row runs one second with the pointer at the given screen spot. Positions add up:
		// left edge gives x −5, bottom edge also y −5, top-right corner undoes both, and the
		// centre moves nothing.
		foreach (var (x, y, moved_x, moved_y) in expected) {
			Input.mousePosition = new Vector3(x, y, 0);
			Engine.Run(1);
			Assert.Equal(moved_x, view.transform.position.x, 3);
			Assert.Equal(moved_y, view.transform.position.y, 3);
		}
	}

	[Fact]
	public void the_kongregate_link_spawns_connects_and_submits_a_stat () {
		var controller = Node().AddComponent<kongregateAPI_controller>();
		controller.api_object = Prefab<KongregateAPI>();
		// The API object is expected to appear between 0.08 and 0.12 s, and its first page call
		// asks for the init.
		Engine.Run(0.08f);
		Assert.Null(GameObject.Find("KongregateAPI(Clone)"));
		Engine.Run(0.04f);
		GameObject api = GameObject.Find("KongregateAPI(Clone)");
		Assert.Contains("initAPI('KongregateAPI(Clone)', 'OnKongregateAPILoaded')", Engine.pageCalls[0]);
		Engine.Frame();
		Assert.Contains("Not Connected", Engine.drawn);
		// The "7|ann|tok" message should be split into user id, name and token. The "-" click
		// queued beforehand is consumed by the next frame's matching Button.
		api.SendMessage("OnKongregateAPILoaded", "7|ann|tok");
		Engine.Click("-");
		Engine.Frame();
		Assert.Equal(new[] { "Connected!", "UserID: 7", "UserName: ann", "gameAuthToken: tok", "stat", "-", "0", "+", "sumbit stat!" }, Engine.drawn);
		Engine.Click("+");
		// The queued text becomes the TextField's value on the next frame, so the stat name
		// "score" and the counter 1 reach the submit page call.
		Engine.Type("score");
		Engine.Frame();
		Engine.Click("sumbit stat!");
		Engine.Frame();
		Assert.Equal("kongregate.stats.submit(score, 1)", Engine.pageCalls[1]);
		// After a level load, the kept API object must survive, and a second controller must not
		// spawn another one. This relies on the static api_active flag that Scene resets.
		Application.LoadLevel(1);
		Node().AddComponent<kongregateAPI_controller>().api_object = controller.api_object;
		Engine.Run(0.2f);
		Assert.Same(api, GameObject.Find("KongregateAPI(Clone)"));
		Assert.Single(Object.FindObjectsOfType<KongregateAPI>());
	}
}
