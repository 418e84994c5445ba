/*
 * Tests the settings menu opened from the pause menu: control type, sensitivity, volumes, tilt
 * calibration and button layout, and when each value reaches PlayerPrefs and the player. The other
 * tests cover SetGuiFonts, which swaps a GUISkin's fonts by platform, screen size and language.
 * Fonts gives each Font field a font named after that field, so results are compared by which
 * field a font came from. FontsOf lists the skin's own font first, then each custom style's font.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SettingsTests : Scene
{
	static gui_settings Fonts()
	{
		return Add<gui_settings>("Settings", s =>
		{
			// Reflection fills every public Font field, so a new font field needs no change here.
			foreach (FieldInfo field in typeof(gui_settings).GetFields())
				if (field.FieldType == typeof(Font))
					field.SetValue(s, new Font { name = field.Name });
		});
	}

	// Styles with these fonts, the last one named "666".
	static GUISkin Skin(params Font[] _fonts)
	{
		// Each style but the last is named text plus its index; the last style is named 666.
		return new GUISkin { customStyles = _fonts.Select((f, i) => new GUIStyle { name = i < _fonts.Length - 1 ? "text" + i : "666", font = f }).ToArray() };
	}

	static Font[] FontsOf(GUISkin _skin)
	{
		return _skin.customStyles.Select(style => style.font).Prepend(_skin.font).ToArray();
	}

	[Fact]
	public void SettingsBackSavesAndHandsControlsToPlayer()
	{
		Level();
		AudioSource music = GameObject.Find("Music").audio;
		Settings();
		Engine.Tap(240, 55); // Relative Touch
		Engine.Tap(240, 183); // its sensitivity, 1 to 4: 2.5
		Engine.Tap(200, 340); // music volume: 0.25
		// The music volume applies at once, and changing the effects volume plays the click sound.
		Assert.Equal(0.25f, music.volume);
		Engine.Tap(280, 390); // effects volume: 0.75
		Assert.True(gui_settings.s_instance.button_sound.isPlaying);
		Assert.Equal(0, player_controller.s_controlls_type);
		Engine.Tap(160, 450); // Back
		// The control type, sensitivity and music volume reach the player and PlayerPrefs only on
		// Back.
		Assert.Equal(gui_settings.TYPE_RELATIVE_TOUCH, player_controller.s_controlls_type);
		Assert.Equal(gui_settings.TYPE_RELATIVE_TOUCH, PlayerPrefs.GetInt("controlls_type"));
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("relative_sensitivity"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("music_volume"));
		Engine.Frame();
		Assert.True(Drawn("Resume"));
	}

	[Fact]
	public void SettingsControlGridMovesWithArrowKeys()
	{
		Level();
		Settings();
		KeyCode[] keys = { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.UpArrow };
		string[] cells = { "Touch", "Relative Touch", "Joypad", "Tilt", "Touch" };
		for (int i = 0; i < keys.Length; ++i)
		{
			Engine.PressKey(keys[i]);
			Engine.Frames(2);
			// The expected cells form a two-by-two grid: Touch and Relative Touch on top, Tilt and
			// Joypad below. The first Left stays on Touch.
			Assert.True(Drawn("* " + cells[i]), cells[i]);
		}
	}

	[Fact]
	public void TiltCalibrationHandsFilteredAngleOverOnBack()
	{
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(0, -0.5f, 0);
		Level();
		Settings();
		Engine.Tap(80, 105); // Tilt
		Engine.Tap(160, 155); // Calibrate Tilt
		// 100 frames of a steady -0.5 reading filter to -0.5.
		Engine.Frames(100);
		Engine.Tap(160, 425); // Done
		// Done keeps the value inside the menu; only Back hands it to the player.
		Assert.Equal(0, player_controller.s_controlls_zero_pos);
		Engine.Tap(160, 450);
		Assert.Equal(-0.5f, player_controller.s_controlls_zero_pos, 3);
	}

	[Fact]
	public void ButtonsLayoutSavedAtOnceAndHudRelaidInGame()
	{
		PlayerSpecialWeaponSphere sphere = Weapon<PlayerSpecialWeaponSphere>("sphere", 2, w => w.special_weapon_gos = new GameObject[0]);
		Level(sphere);
		Settings();
		Engine.Tap(160, 275); // Buttons Layout
		Engine.Tap(64, 384); // three fingers, right
		// The layout is saved as soon as it is tapped, before Back is pressed.
		Assert.Equal(gui_settings.BUTTON_LAYOUT_3_FINGERS_RIGHT, PlayerPrefs.GetInt("buttons_layout"));
		Engine.Tap(160, 450); // Back
		Engine.Tap(160, 450); // Back
		Engine.Tap(160, 155); // Resume
		Engine.Frames(30);
		// Back in the game, the sphere button is drawn where that layout puts it.
		Assert.Contains("button (265, 150, 50, 50) sphere_off", GUI.s_drawn);
	}

	[Fact]
	public void PhoneFontsSwapForLowAndHighResolution()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		gui_settings s = Fonts();
		GUISkin skin = Skin(s.font_normal, s.font_small, s.font_2nd_small);
		s.SetGuiFonts(skin);
		// At low resolution, the skin font and the normal, small and 2nd small styles take the 480
		// fonts.
		Assert.Equal(new[] { s.font_480_normal, s.font_480_normal, s.font_480_small, s.font_480_2nd_small }, FontsOf(skin));
		Screen.width = 640;
		Screen.height = 960;
		s.SetGuiFonts(skin);
		// At 640 by 960 the same skin gets the full-size fonts back.
		Assert.Equal(new[] { s.font_normal, s.font_normal, s.font_small, s.font_2nd_small }, FontsOf(skin));
	}

	[Fact]
	public void ChineseFontsSwapOnPhonesButNotForNumbersOrDesktop()
	{
		globals.s_chinese_version = true;
		Application.platform = RuntimePlatform.Android;
		Screen.width = 640;
		Screen.height = 960;
		gui_settings s = Fonts();
		GUISkin skin = Skin(s.font_480_normal, s.font_small_chinese, s.font_normal);
		s.SetGuiFonts(skin);
		// On a Chinese phone, the skin font and the 480 normal font become the Chinese normal
		// font, the Chinese small font stays, and the 666 style keeps font_normal.
		Assert.Equal(new[] { s.font_normal_chinese, s.font_normal_chinese, s.font_small_chinese, s.font_normal }, FontsOf(skin));
		Application.platform = RuntimePlatform.WindowsPlayer;
		skin.font = null;
		s.SetGuiFonts(skin);
		// On desktop the skin font is left null.
		Assert.Null(skin.font);
	}
}
