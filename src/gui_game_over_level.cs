/*
 * Runs the game-over screen. Awake adds a GUIMy for key focus and sets the music object's volume
 * from the saved preference. In the Chinese build it also swaps the background for a texture of
 * the same name from Resources. A button press in OnGUI only sets a flag, and the next OnGUI call
 * acts on it by restoring the time scale and loading the main menu or the last checkpoint.
 */
using UnityEngine;

[System.Serializable]
public class gui_game_over_level : MonoBehaviour 
{
  public GUISkin mySkin;
  public Texture gui_game_over_texture;

  private bool m_load_main_menu = false;
  private bool m_retry          = false;
  private GUIMy m_gui_my;

  public virtual void Awake()
  {	
    m_gui_my = gameObject.AddComponent(typeof(GUIMy)) as GUIMy;

    // start music (if menu not visited)
    float vol = 1.0f;
    if (PlayerPrefs.HasKey("music_volume"))
      vol = PlayerPrefs.GetFloat("music_volume");

    GameObject music = GameObject.Find("Music");
    // With no Music object, audio stays null and the volume setup is skipped.
    AudioSource audio = !music ? null : music.audio;
    if (audio != null)
    {
      audio.ignoreListenerVolume = true;
      audio.volume = vol;
      // Both distances at 20000 keep the music from fading with the listener's distance.
      audio.minDistance = 20000;
      audio.maxDistance = 20000;
    }

    if (globals.s_chinese_version)
    {
      Texture tex = Resources.Load("_Gui/" + gui_game_over_texture.name, typeof(Texture2D)) as Texture;
      if (tex) gui_game_over_texture = tex;
    }
  }
  
  public virtual void OnGUI()
  {
    GUI.skin = mySkin;

    // background
    if (gui_game_over_texture)
      GUI.DrawTexture(PlatformUtils.GuiRectFull(), gui_game_over_texture, PlatformUtils.IsLandscape() ? ScaleMode.ScaleToFit : ScaleMode.StretchToFill, false, PlatformUtils.IsLandscape() ? 0.75f : 0);
    
    if (m_load_main_menu)
    {
      Rect rc = PlatformUtils.GuiRect(100, 400, 120, 50);
      if (globals.s_chinese_version) rc.x -= 16;
      globals.ShadowTextSmall(rc, "Loading...", new Color(2, 2, 2, 1));
      // Set back to 1 so the next scene does not start with a time scale that WorldPause left at
      // 0.
      Time.timeScale = 1.0f;
      if (globals.s_chinese_version)
      {
        gui_game_over_texture = null;
        Resources.UnloadUnusedAssets();
      }
      Application.LoadLevel(1); // go to main menu...
    }
    else if (m_retry)
    {
      Time.timeScale = 1.0f;
      if (globals.s_chinese_version)
      {
        gui_game_over_texture = null;
        Resources.UnloadUnusedAssets();
      }
      globals.LoadCheckpointAndLevel();
    }
    else
    {
      m_gui_my.BeginKeys();

      if (m_gui_my.Button(PlatformUtils.GuiRect(50, 350, 220, 50), "Retry"))
        m_retry = true;
      if (m_gui_my.Button(PlatformUtils.GuiRect(50, 420, 220, 50), "Exit to menu", !globals.s_chinese_version ? "button" : "button_chinese"))
        m_load_main_menu = true;

      m_gui_my.EndKeys();
    }
  }

  public virtual void Main() {}
}
