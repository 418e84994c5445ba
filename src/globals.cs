using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerScoreData
{
  public string player_name;
  public int    score;
}

[System.Serializable]
public class ScoreComparer : System.Collections.IComparer 
{
  public virtual int Compare(object trA, object trB) 
  {               
    int cmp = (trA as PlayerScoreData).score - (trB as PlayerScoreData).score;
    // Sorts in descending order of score, so higher scores come first; equal scores compare as 0.
    return (cmp >= 0) ? (cmp > 0) ? -1 : 0 : 1;
  }
}

[System.Serializable]
public class MissionData
{
  public string   mission_name;
  public Texture mission_texture;
  public Texture mission_icon;  // small icon
  public string   object_name;
  public int      level_ix;
  public int[]  score = new int[2];
  public int[]  kill_percentage = new int[2];
}

public enum eTextAlign
{
	TA_LEFT,
	TA_CENTER,
	TA_RIGHT
}

public enum eStatsWeaponType
{
	SWT_NONE,
	SWT_FLAME
}

public enum eEnemyType
{
	ET_NONE
}

public class globals
{
	// build flags
	public static bool s_chinese_version = false;
	public static bool s_sony_xperia = false;
	public static bool s_debug = false;
	public static bool s_demo = false;
	public static bool s_debug_show_plane_select_always = false;
	public static bool s_debug_resolve_triggers_on_start = false;

	// scene indices in the build order
	public static int s_victory_level_ix = 2;
	public static int s_first_level_ix = 4;

	// Set when a level is loaded from its checkpoint: the level then starts at the saved
	// "checkpoint_distance".
	public static bool s_checkpoint_restart = false;

	public static eStatsWeaponType s_weapon_type = eStatsWeaponType.SWT_NONE;
	public static int s_spawned_enemies_count = 0;

	// kill statistics, indexed by enemy type
	public static int[] s_stats_killed;
	public static int[] s_stats_spawned;
	public static int[] s_stats_overall_killed;

	public static void ShadowText(Rect _rc, string _text, Color _color, eTextAlign _align = eTextAlign.TA_CENTER, bool _translate = true)
	{
		DrawShadowText(_rc, _text, _color, _align, _translate, "text");
	}

	public static void ShadowTextSmall(Rect _rc, string _text, Color _color, eTextAlign _align = eTextAlign.TA_CENTER, bool _translate = true)
	{
		DrawShadowText(_rc, _text, _color, _align, _translate, "text_small");
	}

	private static void DrawShadowText(Rect _rc, string _text, Color _color, eTextAlign _align, bool _translate, string _style_name)
	{
		if (_translate && s_chinese_version)
			_text = TextsLibrary.LocalizeText(_text);

		// A copy, so the skin's own style keeps its alignment.
		GUIStyle style = new GUIStyle(_style_name);
		style.alignment = (_align == eTextAlign.TA_LEFT) ? TextAnchor.UpperLeft : (_align == eTextAlign.TA_RIGHT) ? TextAnchor.UpperRight : TextAnchor.UpperCenter;

		// The current GUI alpha (a menu fading in) applies to both layers.
		Color old_col = GUI.color;
		GUI.color = new Color(0, 0, 0, _color.a * old_col.a);
		GUI.Label(new Rect(_rc.x + 1, _rc.y + 1, _rc.width, _rc.height), _text, style);
		GUI.color = new Color(_color.r, _color.g, _color.b, _color.a * old_col.a);
		GUI.Label(_rc, _text, style);
		GUI.color = old_col;
	}

	public static void LoadLevelMy(int _level_ix, bool _keep_time_scale)
	{
		if (!_keep_time_scale)
			Time.timeScale = 1.0f;
		Application.LoadLevel(_level_ix);
	}

	/// <summary>
	/// Loads the level of the saved checkpoint, to start at the checkpoint's distance; with no
	/// checkpoint saved, the first level from its start.
	/// </summary>
	public static void LoadCheckpointAndLevel()
	{
		if (!PlayerPrefs.HasKey("checkpoint_level"))
		{
			LoadLevelMy(s_first_level_ix, false);
			return;
		}
		s_checkpoint_restart = true;
		LoadLevelMy(PlayerPrefs.GetInt("checkpoint_level"), false);
	}

	public static void ClearStatistics()
	{
		if (s_stats_killed == null)
			return;
		System.Array.Clear(s_stats_killed, 0, s_stats_killed.Length);
		System.Array.Clear(s_stats_spawned, 0, s_stats_spawned.Length);
		System.Array.Clear(s_stats_overall_killed, 0, s_stats_overall_killed.Length);
	}
}
