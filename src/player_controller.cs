/*
 * Controls the player's plane and holds level-wide state that other scripts read through statics.
 * Start reads camera_movement's camera transform, records the camera's start pose and the plane's
 * offset from it, and resets the weapon flags. It also lays out the weapon buttons, shows the
 * chosen plane, and either pauses for the plane choice or restores a checkpoint. Each unpaused
 * Update steps camera_movement, keeps the plane at that offset and opens the pause menu on Escape,
 * Pause or Menu. Static helpers save checkpoints and pause the world and audio.
 */
using UnityEngine;

/// <summary>
/// Values equal gui_settings' layout constants, so Start can cast the saved int setting straight to
/// this enum.
/// </summary>
public enum eButtonLayout
{
	BUTTON_LAYOUT_TOP				= gui_settings.BUTTON_LAYOUT_TOP,
	BUTTON_LAYOUT_3_FINGERS_LEFT	= gui_settings.BUTTON_LAYOUT_3_FINGERS_LEFT,
	BUTTON_LAYOUT_3_FINGERS_RIGHT	= gui_settings.BUTTON_LAYOUT_3_FINGERS_RIGHT,
	BUTTON_LAYOUT_4_FINGERS			= gui_settings.BUTTON_LAYOUT_4_FINGERS,
	BUTTON_LAYOUT_4_FINGERS_INVS	= gui_settings.BUTTON_LAYOUT_4_FINGERS_INVS
}

/// <summary>
/// One per selectable plane; only the model at s_plane_model_ix stays active.
/// </summary>
[System.Serializable]
public class PlaneModelInfo
{
	public GameObject	model;
	public Texture		selection_texture;
}

/// <summary>
/// The player's plane: flies the camera each frame, keeps its offset from it, and holds the
/// special weapon buttons, the checkpoint and the pause of the world.
/// </summary>
[System.Serializable]
public class player_controller : MonoBehaviour
{
	public PlaneModelInfo[]			plane_models_list;
	public PlayerSpecialWeapon[]	special_weapons;
	public GameObject[]				side_planes;
	public GameObject				pause_menu;
	/// <summary>
	/// -1 means no side planes; any other value makes OnWeaponUpgrade show them.
	/// </summary>
	public int						weapon_upgrade_side_planes = -1;
	public float					health = 100;

	public static player_controller	s_instance;
	public static Transform			s_player_transform;
	public static Vector3			s_player_pos;
	public static bool				s_paused;
	public static bool				s_fps_visible;
	public static int				s_plane_model_ix;
	public static int				s_player_score;
	public static int				s_player_coins;

	public static Vector3			cam_start_position;
	public static Quaternion		cam_start_rotation;

	public static float				s_player_cam_offset_y;
	public static float				s_start_player_cam_offset_y;

	// blend between forward flight and a camera spline, set by camera_movement
	public static float				s_lerp_timer;
	public static float				s_lerp_len;
	public static Vector3			s_lerp_start_player_pos;
	public static Quaternion		s_lerp_start_player_rot;
	public static Vector3			s_lerp_start_cam_pos;
	public static Quaternion		s_lerp_start_cam_rot;
	public static float				s_lerp_start_player_cam_offset_y;
	public static float				s_lerp_end_player_cam_offset_y;

	public static int				s_controlls_type;
	public static float				s_controlls_zero_pos;
	public static float				s_controlls_sensitivity;

	/// <summary>
	/// Plane position minus camera position, fixed in Start. With the plane at z 20 and the camera
	/// at z 0 it is 20 in z, so when the camera reaches z 50 the plane is at 70.
	/// </summary>
	private Vector3					m_rel_pos;
	private Rect[]					m_button_rects;
	private Texture[]				m_button_textures;
	private float					m_prev_real_time;

	public void Awake()
	{
		s_instance = this;
		s_player_transform = transform;
	}

	public void Start()
	{
		cam_start_position = camera_movement.s_camera_transform.position;
		cam_start_rotation = camera_movement.s_camera_transform.rotation;
		m_rel_pos = transform.position - cam_start_position;
		s_player_cam_offset_y = m_rel_pos.y;
		s_start_player_cam_offset_y = m_rel_pos.y;
		s_player_pos = transform.position;

		// Every special weapon starts the level off.
		PlayerSpecialWeapon.s_special_weapons_flags = 0;
		for (int i = 0; i < special_weapons.Length; ++i)
			special_weapons[i].InitWeapon();
		RecalcAllSpecialWeaponTextures((eButtonLayout)gui_settings.s_buttons_layout);
		UpdatePlaneModel();

		// The world waits under the plane choice; the time scale stays 1, as the choice slides on it.
		if (gui_main_menu.s_initialized || globals.s_debug_show_plane_select_always)
			s_paused = true;

		// The flag is cleared first so the restart is applied once.
		if (globals.s_checkpoint_restart)
		{
			globals.s_checkpoint_restart = false;
			camera_movement.s_instance.SetDebugPos(PlayerPrefs.GetFloat("checkpoint_distance"));
			camera_movement.s_instance.SeekTriggers();
		}
	}

	public void Update()
	{
		// While paused nothing moves and Escape is not read here.
		if (s_paused)
			return;

		camera_movement.s_instance.UpdateInternal();
		transform.position = camera_movement.s_camera_transform.position + m_rel_pos;
		s_player_pos = transform.position;
		// Called after s_player_pos is updated, so it sees this frame's plane position.
		camera_movement.s_instance.UpdateCameraPosition();

		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Pause) || Input.GetKeyDown(KeyCode.Menu))
		{
			pause_menu.active = true;
			pause_menu.SendMessage("OnShowPauseMenu");
		}
	}

	public void OnGUI()
	{
		// Buttons are hidden while paused, and a weapon with upgrade 0 gets none, though its slot
		// keeps its place in the layout.
		for (int i = 0; i < special_weapons.Length && !s_paused; ++i)
		{
			if (special_weapons[i].upgrade > 0 && GUI.Button(m_button_rects[i], m_button_textures[i], "button_small"))
				special_weapons[i].ActivateWeapon();
		}

		if (s_fps_visible)
		{
			// Time since the previous OnGUI call; 0.02 s shows 50.
			float frame_time = Time.realtimeSinceStartup - m_prev_real_time;
			GUI.Label(PlatformUtils.GuiRect(250, 450, 70, 30), "FPS: " + (int)(1.0f / frame_time));
		}
		m_prev_real_time = Time.realtimeSinceStartup;
	}

	public Vector3 GetRelPos()
	{
		return m_rel_pos;
	}

	public void OnDamage(float _damage)
	{
		health -= _damage;
	}

	/// <summary>
	/// Saves the level and the camera's distance into it; a level end saves the next scene of the
	/// build order from its start, and shows the victory screen.
	/// </summary>
	public static void SaveCheckpointStatic(bool _level_end)
	{
		// A level end in scene 5 saves scene 6 at distance 0. Otherwise a camera at z 65 that
		// started at z 0 saves 65.
		PlayerPrefs.SetInt("checkpoint_level", Application.loadedLevel + (_level_end ? 1 : 0));
		PlayerPrefs.SetFloat("checkpoint_distance", _level_end ? 0 : camera_movement.s_camera_pos.z - cam_start_position.z);
		if (_level_end)
			gui_victory.s_instance.gameObject.active = true;
	}

	public static void SetControllsType(int _type)
	{
		s_controlls_type = _type;
	}

	public static void SetControllsZeroPos(float _zero_pos)
	{
		s_controlls_zero_pos = _zero_pos;
	}

	public static void SetControllsSensitivity(float _sensitivity)
	{
		s_controlls_sensitivity = _sensitivity;
	}

	public void UpdateSpecialWeaponTextures()
	{
		for (int i = 0; i < special_weapons.Length; ++i)
		{
			PlayerSpecialWeapon weapon = special_weapons[i];
			// With flags 5, a weapon of flag 4 gives 5 & 4 = 4 and shows its on icon, while one of
			// flag 2 gives 0 and shows off.
			m_button_textures[i] = ((PlayerSpecialWeapon.s_special_weapons_flags & weapon.m_weapon_flag) != 0) ? weapon.button_texture_on : weapon.button_texture_off;
		}
	}

	/// <summary>
	/// Places a 50x50 button a weapon: a row along the top, a column at the left or right edge for
	/// three fingers, or the bottom corners, two a side, for four.
	/// </summary>
	public void RecalcAllSpecialWeaponTextures(eButtonLayout _layout)
	{
		m_button_rects = new Rect[special_weapons.Length];
		m_button_textures = new Texture[special_weapons.Length];
		for (int i = 0; i < special_weapons.Length; ++i)
		{
			switch (_layout)
			{
			// Buttons sit 55 apart from x 5, so the third is at x 115.
			case eButtonLayout.BUTTON_LAYOUT_TOP:				m_button_rects[i] = PlatformUtils.GuiRect(5 + i * 55, 5, 50, 50);	break;
			case eButtonLayout.BUTTON_LAYOUT_3_FINGERS_LEFT:	m_button_rects[i] = PlatformUtils.GuiRect(5, 150 + i * 55, 50, 50);	break;
			case eButtonLayout.BUTTON_LAYOUT_3_FINGERS_RIGHT:	m_button_rects[i] = PlatformUtils.GuiRect(265, 150 + i * 55, 50, 50);	break;
			default:
				// Even indices go left in BUTTON_LAYOUT_4_FINGERS and right otherwise, filling
				// rows upward from y 425. Index 3 in the plain layout sits at x 265, y 370.
				bool left = (i % 2 == 0) == (_layout == eButtonLayout.BUTTON_LAYOUT_4_FINGERS);
				m_button_rects[i] = PlatformUtils.GuiRect(left ? 5 : 265, 425 - (i / 2) * 55, 50, 50);
				break;
			}
		}
		UpdateSpecialWeaponTextures();
	}

	public void OnWeaponUpgrade()
	{
		for (int i = 0; i < side_planes.Length; ++i)
			side_planes[i].SetActiveRecursively(weapon_upgrade_side_planes != -1);
	}

	public void UpdatePlaneModel()
	{
		for (int i = 0; i < plane_models_list.Length; ++i)
			plane_models_list[i].model.SetActiveRecursively(i == s_plane_model_ix);
	}

	public static void WorldPause(bool _pause)
	{
		s_paused = _pause;
		// A time scale of 0 also stops time-driven motion; Start sets s_paused alone so the plane
		// choice keeps a scale of 1.
		Time.timeScale = _pause ? 0.0f : 1.0f;
	}

	public static void PlayMusicAndSounds(bool _play)
	{
		AudioSource music = gui_settings.GetMusic();
		if (music)
		{
			if (_play)
				music.Play();
			else
				music.Pause();
		}
		AudioListener.pause = !_play;
	}

	public static void PauseMusicAndSounds()
	{
		PlayMusicAndSounds(false);
	}
}
