/*
 * Saves a checkpoint once per instance when its trigger fires, unless a GameplaySurvival instance
 * exists.
 */
using UnityEngine;

[System.Serializable]
public class checkpoint : MonoBehaviour
{
    public bool level_end = false;
    private bool m_trigerred = false;

    public virtual void  OnTriggerEnterMy() {
        if (m_trigerred || GameplaySurvival.s_instance)
            return;
		m_trigerred = true;
        player_controller.SaveCheckpointStatic(level_end);
	}
}
