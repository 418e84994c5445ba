using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds test scenes as Unity loads them: fields set on an inactive object, then activated.
/// Each test starts from an empty world.
/// </summary>
public class Scene
{
	public Scene()
	{
		Engine.Reset();
		player_controller.WorldPause(false);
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
}
