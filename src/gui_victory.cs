/*
 * Registers itself as the shared instance and starts inactive; once drawn, it restores normal time
 * and loads the victory level.
 */
using UnityEngine;

public class gui_victory : MonoBehaviour 
{
	public GUISkin					mySkin;

	public static gui_victory		s_instance;
	
	public void Awake()
	{
		s_instance = this;
		gameObject.active = false;
	}

	public void OnGUI()
	{
		GUI.skin = mySkin;

		Time.timeScale = 1;
		
		globals.LoadLevelMy(globals.s_victory_level_ix, false);
	}
}
