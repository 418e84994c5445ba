/*
 * Shows a loading picture and text for a few GUI calls, then loads the next scene of the build
 * order.
 */
using UnityEngine;

[System.Serializable]
public class gui_loading_screen : MonoBehaviour 
{
  public GUISkin mySkin;
  public Texture loading_texture;
  public bool    show_loading_text = true;
  public bool    full_screen = true;

  private int frame_cnt;
  
  public virtual void Awake()
  {	
    frame_cnt = 0;
    if (globals.s_chinese_version)
    {
      Texture tex = Resources.Load("_Gui/" + loading_texture.name, typeof(Texture2D)) as Texture;
      if (tex) loading_texture = tex;
    }
  }
  
  public virtual void OnGUI()
  {
    if (mySkin) GUI.skin = mySkin;

    if (loading_texture)
    {
      // In landscape the picture is fitted as a 3:4 image; in portrait it is stretched over the
      // whole screen.
      if (full_screen)
        GUI.DrawTexture(PlatformUtils.GuiRectFull(), loading_texture, PlatformUtils.IsLandscape() ? ScaleMode.ScaleToFit : ScaleMode.StretchToFill, false, PlatformUtils.IsLandscape() ? 0.75f : 0);
      else
        GUI.DrawTexture(PlatformUtils.GuiRect(0, 0, 320, 480), loading_texture, ScaleMode.ScaleToFit, false);
    }
    if (show_loading_text)
    {
      Rect rc = PlatformUtils.GuiRect(100, 50, 120, 50);
      if (globals.s_chinese_version) rc.x -= 16;
      globals.ShadowTextSmall(rc, "Loading...", new Color(2, 2, 2, 1));
    }
    // frame_cnt counts OnGUI calls, so the load is requested on the sixth call; from scene 4 it
    // loads scene 5. Later calls skip this because the count has moved past 5.
    if (frame_cnt == 5)
    {
      if (globals.s_chinese_version)
      {
        loading_texture = null;
        Resources.UnloadUnusedAssets();
      }
      Application.LoadLevel(Application.loadedLevel + 1);
    }
    ++frame_cnt;
  }

  public virtual void Main() {}
}
