/*
 * Holds inspector-editable settings for a follow camera's distances and timing, per-attack usage
 * data built around an attack_spline template, and a comparer that sorts those attack entries by
 * their template object's name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FollowCamera : MonoBehaviour {
	public float follow_camera_start_dist_x;
	public float follow_camera_start_dist_y;
	public float follow_camera_start_dist = 200f;
	public float follow_camera_dist = 150f;
	public float follow_camera_end_dist_x;
	public float follow_camera_end_dist_y;
	public float follow_camera_end_dist = 200f;
	public float follow_camera_stay_time = 10f;
	public float follow_lerp_time = 4f;
	public virtual void Main() {		
	}
}

[System.Serializable]
public class SurvivalAttackInfo {
    public attack_spline attack_template;
    public int used_cnt;
    public bool use_next_attack;
    public float next_attack_delay;
    public int group_attack_start_ix = -1;
}

[System.Serializable]
public class SurvivalAttackNameComparer : System.Collections.IComparer {
    public virtual int Compare(object trA, object trB) {
        // Compares the template GameObject names with culture-sensitive string.CompareTo, so
        // sorting these entries puts them in alphabetical name order.
        return ((trA as SurvivalAttackInfo).attack_template.gameObject).name.CompareTo(((trB as SurvivalAttackInfo).attack_template.gameObject).name);
    }
}
