using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes as Unity loads them (fields set on an inactive object, then activated), from an
// empty world, the host's settings and the game's statics reset.
public class Scene
{
	public Scene()
	{
		Engine.Reset();
		Engine.frame_step = 0.02f;
		player_controller.WorldPause(false);
		AudioListener.pause = gui_main_menu.s_initialized = gui_main_menu.s_game_over = false;
		globals.s_chinese_version = globals.s_debug = globals.s_demo = globals.s_debug_resolve_triggers_on_start = globals.s_checkpoint_restart = false;
		PlayerSpecialWeapon.s_special_weapons_flags = gui_settings.s_buttons_layout = 0;
		gui_settings.s_controls_texts_translated = (string[])gui_settings.s_controls_texts.Clone();
		player_controller.s_plane_model_ix = player_controller.s_controlls_type = 0;
		player_controller.s_controlls_zero_pos = 0;
		gui_victory_level.s_show_full_version_info = gui_victory_finished_game_level.s_from_main_menu = false;
		gui_victory_level.s_stats_type_name = "green";
		Probe.s_log.Clear();
	}

	public static T Add<T>(string _name, Action<T> _set = null) where T : Component
	{
		GameObject go = new GameObject(_name);
		go.active = false;
		T comp = go.AddComponent<T>();
		if (_set != null)
			_set(comp);
		go.active = true;
		return comp;
	}

	public static bool Drawn(string _text)
	{
		return GUI.s_drawn.Exists(line => line.EndsWith(" " + _text));
	}

	// A build order of 7 scenes, empty but _scene at _ix, which is loaded.
	public static void Load(int _ix, Action _scene)
	{
		while (Engine.scenes.Count < 7)
			Engine.scenes.Add(() => { });
		Engine.scenes[_ix] = _scene;
		Engine.LoadScene(_ix);
	}

	// Music, the camera at z 0 flying 1 a frame, the pause menu with the in-game settings, and the
	// player 10 ahead with three planes, a side plane and _weapons.
	public static player_controller Level(params PlayerSpecialWeapon[] _weapons)
	{
		Add<AudioSource>("Music");
		Add<camera_movement>("Camera", c =>
		{
			c.gameObject.tag = "MainCamera";
			c.gameObject.AddComponent<Camera>();
			c.gameObject.AddComponent<SplineControllerEx>();
			c.camera_normal = new CameraInfo();
			c.trigger_list = new Transform[0];
			c.speed = 50;
		});
		gui_settings menu = Add<gui_settings>("PauseMenu", s =>
		{
			s.in_game = true;
			s.buttons_layout_list = new Texture[5];
			s.button_sound = Add<AudioSource>("Click");
			s.gameObject.AddComponent<gui_pause_menu>();
		});
		PlaneModelInfo[] planes = Enumerable.Range(0, 3).Select(i => new PlaneModelInfo { model = new GameObject("Plane" + i), selection_texture = new Texture2D("sel" + i) }).ToArray();
		return Add<player_controller>("Player", p =>
		{
			p.transform.position = new Vector3(0, -2, 10);
			p.plane_models_list = planes;
			p.special_weapons = _weapons;
			p.side_planes = new[] { new GameObject("Side") };
			p.pause_menu = menu.gameObject;
		});
	}

	// The pause key and frames past the menu's fade-in (Settings: then its Settings button).
	public static void Pause()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Frames(30);
	}

	public static void Settings()
	{
		Pause();
		Engine.Tap(160, 265);
	}

	// A camera trigger (layer 19) at _z.
	public static Transform At<T>(float _z, Action<T> _set = null) where T : Component
	{
		T t = Add<T>(typeof(T).Name + _z, _set);
		t.transform.position = new Vector3(0, 0, _z);
		t.gameObject.layer = 19;
		return t.transform;
	}

	public static T Weapon<T>(string _icon, int _flag, Action<T> _set) where T : PlayerSpecialWeapon
	{
		return Add<T>(_icon, w =>
		{
			w.upgrade = 1;
			w.m_weapon_flag = _flag;
			w.button_texture_off = new Texture2D(_icon + "_off");
			w.button_texture_on = new Texture2D(_icon + "_on");
			_set(w);
		});
	}

	public static ParticleEmitter Emitter(string _name)
	{
		return new GameObject(_name).AddComponent<ParticleEmitter>();
	}

	public static Texture[] Textures(params string[] _names)
	{
		return _names.Select(n => (Texture)new Texture2D(n)).ToArray();
	}

	public static string Log(Action _act)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		_act();
		Console.SetOut(old);
		return log.ToString();
	}
}

// Notes the triggers and hits its object receives.
public class Probe : MonoBehaviour
{
	public static List<string> s_log = new List<string>();

	public void OnTriggerEnterMy()
	{
		s_log.Add(gameObject.name);
	}

	public void OnDamage(float _damage)
	{
		s_log.Add(gameObject.name + " " + _damage + " " + globals.s_weapon_type);
	}
}
