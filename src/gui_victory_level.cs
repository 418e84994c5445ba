/*
 * Draws the mission summary: a background, score and coins from player_controller, a grid of
 * per-enemy kill percentages and an overall kill percentage. Awake sets the Music volume from the
 * saved setting and picks the icon set that matches s_stats_type_name. In debug mode, Start fills
 * the stats arrays with sample numbers. Pressing Continue sets a flag. On the next OnGUI call, the
 * last level is loaded if s_show_full_version_info is set; otherwise time scale is restored and
 * LoadCheckpointAndLevel is called after drawing.
 */
using UnityEngine;

public class gui_victory_level : MonoBehaviour 
{
	public GUISkin					mySkin;
	
	public Texture					gui_victory_texture;
	public Texture					full_version_texture;
	
	public static string			s_stats_type_name = "green";
	public Texture[]				enemy_textures;
	public Texture[]				enemy_textures_siberia;
	public Texture[]				enemy_textures_egypt;
	public Texture[]				enemy_textures_sea;
	
	public static bool				s_show_full_version_info;

	private bool					m_load_next_level;
	
	private Texture[]				m_enemy_textures;

	private GUIMy					m_gui_my;
	
	public void Awake()
	{
		m_gui_my = gameObject.AddComponent(typeof(GUIMy)) as GUIMy;
		
		float vol = 1;
		if (PlayerPrefs.HasKey("music_volume"))
			vol = PlayerPrefs.GetFloat("music_volume");

		GameObject music = GameObject.Find("Music");
		AudioSource audioSource = music ? music.audio : null;
		if (audioSource)
		{
			audioSource.ignoreListenerVolume = true;
			// Unlike the finished-game screen, the saved volume replaces the source volume instead
			// of scaling it.
			audioSource.volume = vol;
			audioSource.minDistance = 20000;
			audioSource.maxDistance = 20000;
		}

		// Any name other than siberia, sea or egypt falls back to enemy_textures.
		if (s_stats_type_name == "siberia")
			m_enemy_textures = enemy_textures_siberia;
		else if (s_stats_type_name == "sea")
			m_enemy_textures = enemy_textures_sea;
		else if (s_stats_type_name == "egypt")
			m_enemy_textures = enemy_textures_egypt;
		else
			m_enemy_textures = enemy_textures;
	}

	public void Start()
	{
		if (globals.s_debug)
		{
			if (globals.s_stats_killed == null)
			{
				// Each array holds 29 entries, matched to m_enemy_textures by index.
				globals.s_stats_killed = new int[29];
				globals.s_stats_spawned = new int[29];
				globals.s_stats_overall_killed = new int[29];
			}

			for (int i=0; i<29; ++i)
			{
				if (i == 0)
				{
					continue;
				}

				// Sample data gives entry i kills of i out of 2(i+1) spawns; for example, 3 of 8
				// is shown as 37 %.
				globals.s_stats_killed[i] = i;
				globals.s_stats_spawned[i] = (i+1) * 2;
			}
		}
	}

	public void OnGUI()
	{
		GUI.skin = mySkin;

		if (s_show_full_version_info && m_load_next_level)
		{
			gui_victory_finished_game_level.s_from_main_menu = false; 
			// Loads the last level in the build and marks the finished-game screen as not opened
			// from the main menu.
			globals.LoadLevelMy(Application.levelCount - 1 , false);
			return;
		}

		GUI.DrawTexture(PlatformUtils.GuiRectFull(), gui_victory_texture, PlatformUtils.IsLandscape() ? ScaleMode.ScaleToFit : ScaleMode.StretchToFill, false, PlatformUtils.IsLandscape() ? 0.75f : 0);

		globals.ShadowText(PlatformUtils.GuiRect(0, 10, 320, 30), "Mission Completed", new Color(2,2,2,1));

		globals.ShadowTextSmall(PlatformUtils.GuiRect(70, 50, 70, 20), "Score:", new Color(2,2,2,1), eTextAlign.TA_RIGHT);
		globals.ShadowTextSmall(PlatformUtils.GuiRect(120, 70, 20, 20), globals.s_chinese_version ? "$ :" : "$:", new Color(1.2f,1,0,1), eTextAlign.TA_RIGHT, false);
		globals.ShadowTextSmall(PlatformUtils.GuiRect(120, 50, 100, 20), player_controller.s_player_score.ToString(), new Color(2,2,2,1), eTextAlign.TA_RIGHT, false);
		globals.ShadowTextSmall(PlatformUtils.GuiRect(120, 70, 100, 20), player_controller.s_player_coins.ToString(), new Color(1.2f,1,0,1), eTextAlign.TA_RIGHT, false);

		int killed_sum = 0;
		int spawned_sum = 0;
		
		if (globals.s_stats_killed != null)
		{
			int x = 0;
			// The loop runs over the icon array, so the stats arrays must be at least as long as
			// it.
			for (int i=0; i<m_enemy_textures.Length; ++i)
			{

				// Skips index 0, kinds never spawned (which also avoids division by zero) and
				// kinds with no icon; skipped entries add nothing to the totals.
				if (globals.s_stats_spawned[i] <= 0 || i == 0 || !m_enemy_textures[i])
				{
					continue;
				}

				spawned_sum += globals.s_stats_spawned[i];
				killed_sum += globals.s_stats_killed[i];
				
				// Integer division truncates, so 2 of 3 shows as 66 %.
				int perc = (globals.s_stats_killed[i] * 100) / globals.s_stats_spawned[i];
	
				// x counts only the shown entries, four per row: each column steps 77 units and
				// each row 90, so x = 5 sits in column 1 of row 1.
				GUI.DrawTexture(PlatformUtils.GuiRect((x % 4) * 77 + 17, (x / 4) * 90 + 160, 50, 50), m_enemy_textures[i], ScaleMode.ScaleToFit);
				globals.ShadowTextSmall(PlatformUtils.GuiRect((x % 4) * 77 + 10, (x / 4) * 90 + 210, 64, 20), perc + " %", new Color(2,2,2,1), eTextAlign.TA_CENTER, false);
				++x;
			}			
		}

		if (spawned_sum != 0)
		{
			// The overall rate is total kills over total spawns, not the mean of the per-kind
			// rates; 1 of 2 and 9 of 10 give 10 of 12, shown as 83 %.
			int kill_perc = (killed_sum * 100) / spawned_sum;

			if (globals.s_chinese_version)
			{
				globals.ShadowTextSmall(PlatformUtils.GuiRect(100, 110, 90, 20), "Kill Percentage:", new Color(2,2,2,1), eTextAlign.TA_RIGHT);
				globals.ShadowTextSmall(PlatformUtils.GuiRect(190, 110, 100, 20), kill_perc + " %", new Color(2,2,2,1), eTextAlign.TA_LEFT, false);
			}
			else
			{
				globals.ShadowTextSmall(PlatformUtils.GuiRect(0, 110, 320, 20), "Kill Percentage:   " + kill_perc + " %", new Color(2,2,2,1), eTextAlign.TA_CENTER);
			}
		}

		if (m_load_next_level)
		{
			Time.timeScale = 1;
			globals.LoadCheckpointAndLevel();
		}
		else if (m_gui_my.ButtonAccept(PlatformUtils.GuiRect(40, 420, 240, 50), "Continue"))
		{
			// Loading is deferred to the next OnGUI call, which loads the level instead of drawing
			// this button again.
			m_load_next_level = true;
		}
    }
}
