/*
 * Tests for the show and helper components: credits, intro text, demo markers, music, hover flags,
 * arrows, timed removal and a GUI toggle. Each test builds objects through Scene, advances time,
 * and checks the shared gui and sound statics, renderer and audio state, or whether objects are
 * still alive. Pairs of runs such as 0.48 then 0.04 seconds bracket a moment from both sides.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Credits, intro text, demo markers, music, hover helpers, arrows, timed removal and the toggle.
/// </summary>
public class ShowTests : Scene {
	[Fact]
	public void the_credit_camera_turns_twice_then_completes_the_game () {
		var credits = Node().AddComponent<credit_camera>();
		credits.extra_delay = 1;
		// With extra_delay 1 the camera holds still past 2.9 s, reaches yaw 90 by 3.9 s and 180 by
		// 6.9 s. It sets game_complete only in the next 0.2 s.
		Engine.Run(2.9f);
		Assert.Equal("credit_intro", gui.state);
		Assert.Equal(0, credits.transform.eulerAngles.y);
		Engine.Run(1);
		Assert.Equal(90, credits.transform.eulerAngles.y, 0.01f);
		Engine.Run(3);
		Assert.Equal(180, credits.transform.eulerAngles.y, 0.01f);
		Assert.Equal("credit_intro", gui.state);
		Engine.Run(0.2f);
		Assert.Equal("game_complete", gui.state);
	}

	static text_fader Fader () {
		var fader = Node().AddComponent<text_fader>();
		fader.gameObject.AddComponent<Renderer>().material = new Material();
		fader.start_delay = 1;
		fader.fade_intensity = 0.5f;
		return fader;
	}

	[Fact]
	public void intro_text_moves_and_fades_then_goes () {
		var mover = Node().AddComponent<text_mover>();
		mover.delay_time = mover.move_time = mover.self_destruct_delay = 1;
		mover.translation_x = 2;
		text_fader fader = Fader();
		Engine.Run(1);
		Assert.Equal(0, mover.transform.position.x);
		Assert.Equal(1, fader.renderer.material.color.a);
		Engine.Run(1.5f);
		Assert.Equal(2, mover.transform.position.x, 0.01f);
		// Alpha starts falling at start_delay 1 by fade_intensity 0.5 per second. At 2.5 s that
		// gives 1 − 0.5 × 1.5 = 0.25.
		Assert.Equal(0.25f, fader.renderer.material.color.a, 0.02f);
		Engine.Run(0.6f);
		// The mover goes after its delay, move and self-destruct times, but the fader outlives it
		// by a few seconds.
		Assert.False(mover);
		Assert.True(fader);
		Engine.Run(3);
		Assert.False(fader);
	}

	[Fact]
	public void Text_goes_at_once_from_the_external_menu_and_fades_at_once_on_completion () {
		PlayerPrefs.SetInt("pref_main_menu_load_external", 1);
		var mover = Node().AddComponent<text_mover>();
		text_fader fader = Fader();
		gui.state = "level_complete";
		Engine.Run(0.5f);
		Assert.False(mover);
		// With the external-menu pref set and level_complete state, the mover is gone at once. The
		// fade also skips its start delay: 1 − 0.5 × 0.5 = 0.75 after half a second.
		Assert.Equal(0.75f, fader.renderer.material.color.a, 0.01f);
	}

	[Fact]
	public void a_demo_marker_hides_unless_in_demo () {
		var marker = Node().AddComponent<demo_invisible>();
		var shown = marker.gameObject.AddComponent<Renderer>();
		Engine.Run(0.48f);
		Assert.True(shown.enabled);
		Engine.Run(0.04f);
		// Outside demo mode the marker hides its renderer at half a second.
		Assert.False(shown.enabled);
		gui.demo = true;
		Node().AddComponent<demo_invisible>().gameObject.AddComponent<Renderer>();
		Engine.Run(1);
		// In demo mode the new marker stays visible, so each renderer is enabled exactly when it
		// is not the first one.
		Assert.All(Object.FindObjectsOfType<Renderer>(), r => Assert.Equal(r != shown, r.enabled));
	}

	static sound_source_manager Manager (GameObject music) {
		var manager = Node().AddComponent<sound_source_manager>();
		manager.gui_object = music;
		return manager;
	}

	static GameObject Music () {
		GameObject music = Prefab<sound_source>();
		music.AddComponent<AudioSource>();
		music.GetComponent<sound_source>().sound_normal = new AudioClip();
		music.GetComponent<sound_source>().sound_fanfare = new AudioClip();
		return music;
	}

	[Fact]
	public void music_starts_late_on_the_first_level_toggles_on_M_and_outlives_the_level () {
		GameObject music = Music();
		Manager(music);
		Engine.Run(3.7f);
		var source = Object.FindObjectsOfType<sound_source>()[0];
		// On the first level the music starts between 3.7 and 3.8 s.
		Assert.False(source.audio.isPlaying);
		Engine.Run(0.1f);
		Assert.True(source.audio.isPlaying);
		Engine.SetKey(KeyCode.M, true);
		Engine.Run(0.3f);
		// Holding M switches music off and the volume to 0. The test expects it back on, at volume
		// 1, once M is released.
		Assert.False(sound_source.music_on);
		Assert.Equal(0, source.audio.volume);
		Engine.Run(0.1f);
		Engine.SetKey(KeyCode.M, false);
		Engine.Frame();
		Assert.True(sound_source.music_on);
		Assert.Equal(1, source.audio.volume);
		Application.LoadLevel(1);
		Manager(music);
		Engine.Run(0.1f);
		// After a level load and a new manager, the first source survives and is not duplicated.
		Assert.Same(source, Object.FindObjectsOfType<sound_source>()[0]);
		Assert.Single(Object.FindObjectsOfType<sound_source>());
	}

	[Fact]
	public void Music_rules_for_later_levels_fanfare_start_and_silence () {
		Application.LoadLevel(2);
		GameObject music = Music();
		Manager(music);
		Engine.Run(0.04f);
		var source = Object.FindObjectsOfType<sound_source>()[0];
		Assert.True(source.audio.isPlaying);
		source.play_fanfare_sound();
		source.audio.Stop();
		source.play_fanfare_sound();
		source.start_audio();
		// The fanfare clip should be set and playing after this sequence.
		Assert.Same(source.sound_fanfare, source.audio.clip);
		Assert.True(source.audio.isPlaying);
		source.audio.Stop();
		source.start_audio();
		// A later start_audio after stopping is expected to leave the source silent.
		Assert.False(source.audio.isPlaying);
		sound_source.switch_music = true;
		Engine.Frame();
		Assert.False(sound_source.music_on);
		var check = Node().AddComponent<sound_check>();
		check.gameObject.AddComponent<AudioSource>().volume = 0.5f;
		Engine.Frame();
		// sound_check mutes its source while music is off and remembers the former volume, 0.5.
		Assert.Equal(0, check.audio.volume);
		Assert.Equal(0.5f, check.set_volume);
	}

	[Fact]
	public void hover_flags_follow_the_pointer () {
		Camera();
		var cylinder = Node(-2, box: 1).AddComponent<floor_cylinder>();
		var over = Node(0, box: 1).AddComponent<mouse_over>();
		var track = Node(2, box: 1).AddComponent<track_object>();
		Point(cylinder.gameObject);
		Engine.Frame();
		// Each frame only the object under the pointer has its hover flag set. A pointer at the
		// screen origin hits none of the three.
		Assert.True(cylinder.mouse_over);
		Point(over.gameObject);
		Engine.Frame();
		Assert.False(cylinder.mouse_over);
		Assert.True(over.cv);
		Point(track.gameObject);
		Engine.Frame();
		Assert.False(over.cv);
		Assert.True(track.mouse_over);
		Input.mousePosition = Vector3.zero;
		Engine.Frame();
		Assert.False(track.mouse_over);
	}

	[Fact]
	public void a_navigation_arrow_lights_up_and_activates_for_half_a_second () {
		Camera();
		var nav = Node(box: 1).AddComponent<arrow>();
		var shown = nav.gameObject.AddComponent<Renderer>();
		nav.material_normal = new Material();
		nav.material_active = new Material();
		nav.usable = false;
		Point(nav.gameObject);
		Engine.Frame();
		// While not usable, pointing neither shows the arrow nor sets a material.
		Assert.False(shown.enabled);
		Assert.Null(shown.material);
		nav.usable = true;
		Click(nav.gameObject);
		Assert.True(shown.enabled);
		Assert.Same(nav.material_active, shown.material);
		Assert.True(nav.activated);
		Input.mousePosition = Vector3.zero;
		Engine.Run(0.5f);
		// Half a second after the click, activation ends and the normal material returns.
		Assert.False(nav.activated);
		Assert.Same(nav.material_normal, shown.material);
	}

	[Fact]
	public void timed_removal () {
		var timed = Node().AddComponent<selfDestruct>();
		timed.delay = 0.5f;
		var explosion = Node().AddComponent<torpedo_explosion>();
		Engine.Run(0.48f);
		Assert.True(timed);
		Engine.Run(0.04f);
		// The delay of 0.5 s falls between the two checks. An explosion with default settings
		// lasts past 0.52 s but not past 1.02 s.
		Assert.False(timed);
		Assert.True(explosion);
		Engine.Run(0.5f);
		Assert.False(explosion);
	}

	[Fact]
	public void the_destroy_toggle_sets_and_clears () {
		var toggle = Node().AddComponent<toggling>();
		Engine.Frame();
		Assert.Contains("destroy", Engine.drawn);
		Engine.Click("destroy");
		// In this GUI stub, Toggle flips only when a click matching its text is queued. A frame
		// without a click keeps the value.
		Engine.Frame();
		Assert.True(toggle.bt_01_toggle);
		Engine.Frame();
		Assert.True(toggle.bt_01_toggle);
		Engine.Click("destroy");
		Engine.Frame();
		Assert.False(toggle.bt_01_toggle);
	}
}
