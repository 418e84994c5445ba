/*
 * Tests the pause menu and the plane choice at level start, using simulated keys, taps and drags.
 * The pause key starts a fade of about 30 frames: the music stops at once, but the world pauses,
 * with time scale 0, only once the fade is done, and Resume reverses this. Drawn checks the texts
 * the GUI recorded, and taps use screen coordinates of the menu buttons.
 */
using UnityEngine;
using Xunit;

public class PauseMenuTests : Scene
{
	static bool Paused
	{
		get { return player_controller.s_paused; }
	}

	[Fact]
	public void PausesAfterFadeResumeUnpausesAfterFade()
	{
		Level();
		AudioSource music = GameObject.Find("Music").audio;
		Engine.Frame();
		Assert.True(music.isPlaying);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frames(10);
		// Ten frames in, the music is already off but the world is not yet paused.
		Assert.False(Paused || music.isPlaying);
		Engine.Frames(20);
		Assert.True(Drawn("Pause") && Paused);
		Assert.Equal(0, Time.timeScale);
		Engine.Tap(160, 155); // Resume
		Engine.Frames(10);
		Assert.True(Paused);
		Engine.Frames(20);
		// Resume also waits for the fade: still paused at 10 frames, running again by 30.
		Assert.False(Paused);
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying && !AudioListener.pause);
	}

	[Fact]
	public void PauseExitAsksFirstThenLoadsMainMenu()
	{
		Load(5, () => Level());
		Pause();
		Engine.Tap(160, 325); // Exit to menu
		Engine.Frame();
		Assert.True(Drawn("Exit to menu?"));
		// Return presses the focused No, which goes back to the pause menu.
		Engine.PressKey(KeyCode.Return); // No, focused
		Engine.Frames(2);
		Assert.True(Drawn("Resume"));
		Engine.Tap(160, 325);
		Engine.Tap(80, 245); // Yes
		Engine.Frame();
		// Yes loads scene 1 and sets the time scale back to 1.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PlaneChoiceAtStartPicksPlaneAndStartsLevel()
	{
		gui_main_menu.s_initialized = true;
		player_controller player = Level(Weapon<PlayerSpecialWeaponSphere>("sphere", 2, w => w.special_weapon_gos = new GameObject[0]));
		camera_movement.s_instance.trigger_list = new[] { At<Probe>(5) };
		AudioSource music = GameObject.Find("Music").audio;
		Engine.Frame();
		// With the main menu marked initialized, the level opens on plane selection: the plane
		// textures are drawn and the music is silent.
		Assert.True(Drawn("sel0") && Drawn("sel2") && !music.isPlaying);
		Engine.Tap(240, 100); // the right plane
		Assert.Equal(2, player_controller.s_plane_model_ix);
		Assert.True(player.plane_models_list[2].model.active && !player.plane_models_list[0].model.active);
		Engine.PressKey(KeyCode.LeftArrow);
		Engine.Frames(20);
		Assert.Equal(0, player_controller.s_plane_model_ix);
		// A tap on the weapon button behind the selection screen must not switch the weapon on.
		// The camera stays at 0 and no trigger fires.
		Engine.Tap(30, 30); // the sphere's button, over the left plane
		Assert.Equal(0, PlayerSpecialWeapon.s_special_weapons_flags);
		Assert.True(Paused && Drawn("Select plane") && !Drawn("sphere_off"));
		Assert.Equal(0, camera_movement.s_camera_transform.position.z);
		Assert.Empty(Probe.s_log);
		// Escape confirms the choice. After the fade, the chosen plane shows, the music plays and
		// the camera moves.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frames(30);
		Assert.False(Drawn("Select plane") || Paused);
		Assert.True(player.plane_models_list[0].model.active && music.isPlaying);
		Assert.True(camera_movement.s_camera_transform.position.z > 0);
	}

	[Fact]
	public void PlaneCarouselStepsOnLongDragsClampedAndSlides()
	{
		gui_main_menu.s_initialized = true;
		Level();
		Transform root = new GameObject("Planes").transform;
		Add<gui_plane_selection>("Carousel", s => s.planes_root_trans = root);
		Engine.SetMouse(100, 300, true);
		Engine.Frame();
		Engine.SetMouse(130, 300, true);
		Engine.Frame();
		// A 30-pixel drag does not change the plane.
		Assert.Equal(0, player_controller.s_plane_model_ix);
		foreach (float x in new float[] { 180, 230, 280 })
		{
			Engine.SetMouse(x, 300, true);
			Engine.Frames(30);
		}
		// Three more 50-pixel moves end at index 2, the last of Level's three planes, and slide
		// the root to x -32.
		Assert.Equal(2, player_controller.s_plane_model_ix);
		Assert.Equal(-32, root.localPosition.x);
	}
}
