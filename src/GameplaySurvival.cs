using UnityEngine;

[System.Serializable]
public class GameplaySurvival : MonoBehaviour
{
	// Set while the survival mode runs in the scene.
	public static GameplaySurvival s_instance;

	public virtual void Awake()
	{
		s_instance = this;
	}
}
