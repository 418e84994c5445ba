using UnityEngine;

[System.Serializable]
public class gui_main_menu : MonoBehaviour
{
	// The main menu has run since the game started.
	public static bool s_initialized = false;
	public static bool s_game_over = false;

	public virtual void Awake()
	{
		s_initialized = true;
	}
}
