/*
 * Tests how a level runs as the camera flies through it. Each test builds a level with
 * Scene.Level, places camera triggers along z with At, runs frames, and then checks camera and
 * player positions, which triggers fired, and the checkpoint values in PlayerPrefs. Level's camera
 * moves 1 unit a frame, which is speed 50 at the 0.02 s frame step, and the player flies 10 ahead,
 * so trigger z values read as frame counts. Probe writes each fired trigger's object name, such as
 * Probe53, to a shared log that the Scene constructor clears.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	static camera_movement Cam
	{
		get { return camera_movement.s_instance; }
	}

	[Fact]
	public void CheckpointSavedOnceLevelEndShowsVictory()
	{
		Load(5, () =>
		{
			Level();
			Add<gui_victory>("Victory");
			// The camera reaches the checkpoint at 50 within the 60 frames, which saves level 5
			// and distance 50. The checkpoint at 120 ends the level.
			Cam.trigger_list = new[] { At<checkpoint>(50), At<checkpoint>(120, c => c.level_end = true) };
		});
		Engine.Frames(60);
		Assert.Equal(5, PlayerPrefs.GetInt("checkpoint_level"));
		Assert.Equal(50, PlayerPrefs.GetFloat("checkpoint_distance"));
		PlayerPrefs.DeleteAll();
		// Entering the first checkpoint again after the prefs are cleared must not save anything,
		// so a checkpoint saves only once.
		Cam.trigger_list[0].SendMessage("OnTriggerEnterMy");
		Assert.False(PlayerPrefs.HasKey("checkpoint_level"));
		Engine.Frames(60);
		Assert.True(gui_victory.s_instance.gameObject.active);
		// The level end saves the next level, 5 + 1, with distance 0, so play resumes at that
		// level's start.
		Assert.Equal(6, PlayerPrefs.GetInt("checkpoint_level"));
		Assert.Equal(0, PlayerPrefs.GetFloat("checkpoint_distance"));
		// One frame later the victory screen loads its scene.
		Engine.Frame();
		Assert.Equal(globals.s_victory_level_ix, Application.loadedLevel);
	}

	[Fact]
	public void CheckpointInSurvivalModeSavesNothing()
	{
		Level();
		Add<GameplaySurvival>("Survival");
		Add<gui_victory>("Victory");
		// The camera passes the level-end checkpoint at 3 within 5 frames, yet in survival mode
		// nothing is saved and no victory is shown.
		Cam.trigger_list = new[] { At<checkpoint>(3, c => c.level_end = true) };
		Engine.Frames(5);
		Assert.False(PlayerPrefs.HasKey("checkpoint_level"));
		Assert.False(gui_victory.s_instance.gameObject.active);
	}

	[Fact]
	public void RetryStartsLevelAtCheckpointWithoutRefiringTriggers()
	{
		PlayerPrefs.SetInt("checkpoint_level", 5);
		PlayerPrefs.SetFloat("checkpoint_distance", 50);
		Load(3, () => { });
		Engine.scenes[5] = () =>
		{
			Level();
			Cam.trigger_list = new[] { At<Probe>(30), At<Probe>(53) };
		};
		// Loads the saved level 5, whose scene replaces the empty one that Load put at index 5.
		globals.LoadCheckpointAndLevel();
		Engine.Frames(6);
		// The camera starts at the saved 50 and is at 55 six frames later. The trigger at 30,
		// behind the checkpoint, never fires; only the one at 53 does.
		Assert.Equal(55, Cam.transform.position.z);
		Assert.Equal(new[] { "Probe53" }, Probe.s_log);
	}

	[Fact]
	public void CameraFliesFiringTriggersInOrderRainAndLightFollow()
	{
		Level();
		Cam.trigger_list = new[] { At<Probe>(3), At<Probe>(6) };
		Cam.rain_particel = new GameObject("Rain").transform;
		Cam.water_light_trans = new GameObject("WaterLight").transform;
		// After 4 frames the camera is at 4 and the player at 14, still 10 ahead. The trigger at 3
		// has fired and the one at 6 has not.
		Engine.Frames(4);
		Assert.Equal(4, Cam.transform.position.z);
		Assert.Equal(14, player_controller.s_player_pos.z);
		Assert.Equal(new[] { "Probe3" }, Probe.s_log);
		// Rain and water light are expected 200 ahead of the camera: 4 + 200.
		Assert.True(Cam.rain_particel.position.z == 204 && Cam.water_light_trans.position.z == 204);
		Engine.Frames(2);
		Assert.Equal(new[] { "Probe3", "Probe6" }, Probe.s_log);
		// While the world is paused the camera stays at 6 for 3 frames.
		player_controller.WorldPause(true);
		Engine.Frames(3);
		Assert.Equal(6, Cam.transform.position.z);
	}

	[Fact]
	public void SplineFlightReturnsToStartPoseAndFadesFogOut()
	{
		Level();
		SplineControllerEx spline = Cam.GetComponent<SplineControllerEx>();
		spline.nodes = new[] { At<Probe>(10), At<Probe>(20), At<Probe>(30) }; // plain nodes
		spline.nodes[1].position = new Vector3(10, 0, 20);
		// The flight lasts one second, so after 25 frames (0.5 s) the camera is expected near the
		// middle node (10, 0, 20).
		spline.duration = 1;
		Engine.Frame();
		camera_movement.s_spline_end_to_default = true;
		camera_movement.s_forced_cam_pos = new Vector3(5, 5, 0);
		RenderSettings.fogDensity = 0.5f;
		Cam.SendMessage("OnSplineStart");
		Engine.Frames(25);
		Assert.Equal(10, Cam.transform.position.x, 1);
		Assert.Equal(20, Cam.transform.position.z, 1);
		// After 55 frames the flight is over. After 60 more frames the camera is back on the x 0,
		// y 0 line and flying forward, and the fog has faded from 0.5 to 0.
		Engine.Frames(30);
		Assert.False(camera_movement.s_spline_cam);
		Engine.Frames(60);
		Vector3 pos = Cam.transform.position;
		Assert.True(pos.x == 0 && pos.y == 0 && pos.z > 60);
		Assert.Equal(0, RenderSettings.fogDensity);
	}

	[Fact]
	public void CameraShakeSpeedAndFogEaseToTargetsAt32Fps()
	{
		// At 32 frames a second, 16 frames are half a second and 64 frames are two seconds.
		Engine.frame_step = 1 / 32f;
		Level();
		camera_movement.s_speed = 4;
		// A shake of 2 is expected to set x and y angles between 1.6 and 2, with no z roll.
		camera_movement.StartShake(2);
		Vector3 shake = camera_movement.s_shake_euler;
		Assert.True(camera_movement.s_shake_amplitude == 2 && shake.z == 0);
		Assert.True(shake.x >= 1.6f && shake.x <= 2 && shake.y >= 1.6f && shake.y <= 2);
		RenderSettings.fogDensity = 1;
		Cam.StartCoroutine(camera_movement.SetCameraSpeed(5));
		Cam.StartCoroutine(Cam.FogLerp2(0.2f));
		// Half a second in, speed (4 to 5) and fog (1 to 0.2) are each about halfway to their
		// targets. After two seconds both have reached them.
		Engine.Frames(16);
		Assert.InRange(camera_movement.s_speed, 4.4f, 4.6f);
		Assert.InRange(RenderSettings.fogDensity, 0.5f, 0.7f);
		Engine.Frames(48);
		Assert.InRange(camera_movement.s_speed, 4.9f, 5.1f);
		Assert.Equal(0.2f, RenderSettings.fogDensity, 3);
	}

	[Fact]
	public void TriggersOffNotFiredNullWaterLightStops()
	{
		Level();
		Cam.trigger_list = new[] { At<Probe>(2), At<Probe>(8) };
		Cam.SendMessage("OnSetWaterLight", new GameObject("Light"));
		// With triggers off, neither probe fires, even though the camera passes 2 within 4 frames.
		Cam.SendMessage("OnDisableTriggers");
		Engine.Frames(4);
		Assert.Empty(Probe.s_log);
		Transform light = Cam.water_light_trans;
		Assert.Equal(204, light.position.z);
		// A null water light stops the old light at 204, where it was after 4 frames. Turning
		// triggers back on lets the probe at 8 fire.
		Cam.SendMessage("OnSetWaterLight", null);
		Cam.SendMessage("OnToggleTriggers");
		Engine.Frames(4);
		Assert.Contains("Probe8", Probe.s_log);
		Assert.Equal(204, light.position.z);
	}

	[Fact]
	public void EditorResolvesTriggersPastClipperAndCountsEnemies()
	{
		// The editor platform plus the debug flag make Level resolve the triggers when the camera
		// starts.
		Application.platform = RuntimePlatform.WindowsEditor;
		globals.s_debug_resolve_triggers_on_start = true;
		At<WorldClipper>(10).gameObject.tag = "Cell";
		Transform far = At<Probe>(50), near = At<Probe>(20);
		At<Probe>(5);
		At<Probe>(60).gameObject.layer = 0;
		At<attack_spline>(30, a => a.pin_index = 2);
		Transform wave = At<attack_spline>(40, a => a.attacker = new GameObject("Enemy"));
		wave.GetComponent<attack_spline>().attacker_count = 3;
		near.gameObject.AddComponent<BoxCollider>();
		Level();
		// The list comes out in z order past the clipper at 10. Three are left out: the probe at 5
		// (before the clipper), the probe at 60 (not on layer 19) and the attack spline with
		// pin_index 2.
		Assert.Equal(new[] { near, wave, far }, Cam.trigger_list);
		// The wave's attacker_count of 3 is counted as spawned enemies. Resolving again returns
		// the same 3, and the near probe's BoxCollider has been removed.
		Assert.Equal(3, globals.s_spawned_enemies_count);
		Assert.Equal(3, camera_movement.OnResolveTriggers(true));
		Assert.Null(near.GetComponent<BoxCollider>());
	}

	[Fact]
	public void ResolveTriggersWithoutWorldClipperKeepsTheList()
	{
		Level();
		Transform[] list = { At<Probe>(20) };
		Cam.trigger_list = list;
		// With no Cell-tagged object, and then with one that has no WorldClipper, resolving
		// returns 0 and keeps the very same list.
		Assert.Equal(0, camera_movement.OnResolveTriggers(false));
		new GameObject("NoClipper").tag = "Cell";
		Assert.Equal(0, camera_movement.OnResolveTriggers(false));
		Assert.Same(list, Cam.trigger_list);
	}

	[Fact]
	public void DebugSliderJumpsCameraAndPlayerAndSkipsTriggers()
	{
		globals.s_debug = true;
		player_controller player = Level();
		Cam.trigger_list = new[] { At<Probe>(3000), At<Probe>(3252) };
		Pause();
		Engine.Tap(160, 425); // the slider, 0 to 6500: 3250
		Assert.Equal(3250, Cam.transform.position.z);
		// The player jumps with the camera and stays 10 ahead of it.
		Assert.Equal(3260, player.transform.position.z);
		Engine.Tap(160, 155); // Resume
		Engine.Frames(40);
		// After resuming, the trigger at 3000, behind the jump, never fires; the one at 3252 does.
		Assert.Equal(new[] { "Probe3252" }, Probe.s_log);
	}
}
