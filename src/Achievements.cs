using UnityEngine;

/// <summary>
/// The unlocked achievements are saved as one bit field, PlayerPrefs int "achievements".
/// </summary>
public class Achievements
{
	public static void ClearAchievements()
	{
		PlayerPrefs.DeleteKey("achievements");
	}
}
