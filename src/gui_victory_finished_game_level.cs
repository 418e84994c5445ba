/*
 * Plays an end-of-game slideshow that cross-fades through screen_textures and offers buttons to
 * continue on a higher difficulty or return to the main menu. Awake sets up the GUIMy helper,
 * restores time scale, can swap textures for Resources copies, and scales the Music source by the
 * saved volume before starting the cycling coroutine. The coroutine drives m_fade_in from 1 to 0,
 * and OnGUI uses it to blend the previous texture over the current one. Buttons only set a flag,
 * and the level load runs on a later OnGUI call.
 */
using UnityEngine;
using System.Collections;

public class gui_victory_finished_game_level : MonoBehaviour 
{
	public GUISkin					mySkin;
	public Texture[]				screen_textures;
	public static bool				s_from_main_menu;
	
	private int						m_texture_ix;
	/// <summary>
	/// -1 means there is no previous image yet, so OnGUI skips the fading layer until the first
	/// switch.
	/// </summary>
	private int						m_prev_texture_ix = -1;
	
	private bool					m_load_main_menu;
	private bool					m_load_next_level;

	/// <summary>
	/// Opacity of the outgoing image: 1 at each switch, lowered to 0 by the coroutine.
	/// </summary>
	private float					m_fade_in = 1;

	private GUIMy					m_gui_my;
	
	public void Awake()
	{
		m_gui_my = gameObject.AddComponent(typeof(GUIMy)) as GUIMy;
		m_gui_my.SetHorizontal(true);

		Time.timeScale = 1;
		
		float vol = 1;
		if (PlayerPrefs.HasKey("music_volume"))
			vol = PlayerPrefs.GetFloat("music_volume");

		if (globals.s_chinese_version)
		{
			for (int i=0; i<screen_textures.Length; ++i)
			{
				// A texture in the _Gui resources folder with the same name replaces the assigned
				// one; if none is found, the assigned texture stays.
				Texture tex = (Texture)Resources.Load("_Gui/" + screen_textures[i].name, typeof(Texture2D));
				if (tex) screen_textures[i] = tex;
			}
			Resources.UnloadUnusedAssets();
		}

		GameObject music = GameObject.Find("Music");
		AudioSource audioSource = music ? music.audio : null;
		if (audioSource)
		{
			audioSource.ignoreListenerVolume = true;
			// This multiplies rather than sets, so the saved setting scales the source's existing
			// volume.
			audioSource.volume = audioSource.volume * vol;
			audioSource.minDistance = 20000;
			audioSource.maxDistance = 20000;
		}

		StartCoroutine(ChangeTextureIxCR());
	}

	public IEnumerator ChangeTextureIxCR()
	{
		for ( ; ; )
		{
			// Each image holds for 4.2 s, then fades for about 0.5 s because m_fade_in drops by 2
			// per second, so one cycle takes about 4.7 s.
			yield return new WaitForSeconds(4.2f);

			m_prev_texture_ix = m_texture_ix;

			++m_texture_ix;
			if (m_texture_ix >= screen_textures.Length)
				m_texture_ix = 0;

			m_fade_in = 1;

			while (m_fade_in > 0)
			{
				m_fade_in -= 2 * Time.deltaTime;
				yield return null;
			}
			// Clamps the last step's overshoot below zero so the alpha is exactly 0 between fades.
			m_fade_in = 0;
		}
	}

	public void OnGUI()
	{
		GUI.skin = mySkin;

		if (m_prev_texture_ix != -1)
		{
			// The old image is drawn at alpha m_fade_in and the new one at 1 - m_fade_in; at 0.25,
			// for example, the old image is 25% opaque and the new one 75%.
			GUI.color = new Color(1,1,1, m_fade_in);

			// In landscape or on Android the image is fitted at aspect 0.75 (width over height);
			// otherwise it is stretched to fill the screen.
			GUI.DrawTexture(PlatformUtils.GuiRectFull(), screen_textures[m_prev_texture_ix], PlatformUtils.IsLandscape() || PlatformUtils.IsAndroid() ? ScaleMode.ScaleToFit : ScaleMode.StretchToFill, false, PlatformUtils.IsLandscape() || PlatformUtils.IsAndroid() ? 0.75f : 0);

			GUI.color = new Color(1,1,1, 1-m_fade_in);
		}

		GUI.DrawTexture(PlatformUtils.GuiRectFull(), screen_textures[m_texture_ix], PlatformUtils.IsLandscape() || PlatformUtils.IsAndroid() ? ScaleMode.ScaleToFit : ScaleMode.StretchToFill, false, PlatformUtils.IsLandscape() || PlatformUtils.IsAndroid() ? 0.75f : 0);
		GUI.color = new Color(1,1,1,1);

		if (m_load_main_menu)
		{
			// Game over is flagged for the menu only when this screen was not opened from the main
			// menu.
			if (!s_from_main_menu)
				gui_main_menu.s_game_over = true;

			globals.LoadLevelMy(1, false);
		}
		else if (m_load_next_level)
		{
			globals.LoadCheckpointAndLevel();
		}
		else if (globals.s_demo)
		{
			if (s_from_main_menu)
			{
				if (PlatformUtils.IsAndroid())
				{
					// On Android the result of this button is ignored, so pressing it does
					// nothing.
					GUI.Button(PlatformUtils.GuiRect(165, 420, 150, 62), "Coming\n11. March 2011", new GUIStyle("button_small"));
				}
				else if (GUI.Button(PlatformUtils.GuiRect(165, 420, 150, 62), "Get\nFull Version", new GUIStyle("button_small")))
				{
					Application.OpenURL("http://www.studio.example/airattacklite.html");
					// Returns right after opening the page, so nothing more is drawn this frame.
					return;
				}

				if (GUI.Button(PlatformUtils.GuiRect(5, 420, 150, 62), "Back", new GUIStyle("button_small")))
				{
					m_load_main_menu = true;
				}
			}
			else
			{
				if (PlatformUtils.IsAndroid())
				{
					GUI.Button(PlatformUtils.GuiRect(165, 406, 150, 81), "Coming\n11. March 2011", new GUIStyle("button_small"));
				}
				else if (GUI.Button(PlatformUtils.GuiRect(165, 406, 150, 81), "Get\nFull Version", new GUIStyle("button_small")))
				{
					Application.OpenURL("http://www.studio.example/airattacklite.html");
					return;
				}

				if (GUI.Button(PlatformUtils.GuiRect(5, 406, 150, 81), "Continue\non higher\ndifficulty", new GUIStyle("button_small")))
				{
					m_load_next_level = true;
				}			
			}
		}
		else
		{
			// Outside the demo, buttons go through the GUIMy helper, bracketed by BeginKeys and
			// EndKeys.
			m_gui_my.BeginKeys();

			if (globals.s_chinese_version)
			{
				if (m_gui_my.Button(PlatformUtils.GuiRect(30, 395, 260, 40), "Continue on higher difficulty", "button_small"))
				{
					m_load_next_level = true;
				}

				if (m_gui_my.Button(PlatformUtils.GuiRect(30, 440, 260, 40), "Return to Main Menu", "button_small"))
				{
					m_load_main_menu = true;
				}				
			}
			else
			{				
				if (m_gui_my.Button(PlatformUtils.GuiRect(5, 406, 150, 81), "Continue\non higher\ndifficulty", "button_small"))
				{
					m_load_next_level = true;
				}

				if (m_gui_my.Button(PlatformUtils.GuiRect(165, 406, 150, 81), "Return to\nMain Menu", "button_small"))
				{
					m_load_main_menu = true;
				}
			}
			m_gui_my.EndKeys();
		}
	}
}
