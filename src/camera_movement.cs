/*
 * Moves the camera forward along z at a set speed, or hands control to a SplineControllerEx while
 * a spline is active. Each UpdateInternal moves the camera and then fires the scene triggers in
 * trigger_list that come within a look-ahead distance, walking forward through the list with one
 * index. Many static fields share camera state with player_controller and other scripts, and
 * spline start and end store blend start values in player_controller. OnResolveTriggers builds the
 * sorted trigger list, and CalcEnemiesCount totals enemies from that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;




[System.Serializable]
public class camera_movement : MonoBehaviour
{
	public CameraInfo camera_normal;
    public CameraInfo camera_widescreen;
	
	public float speed = 1.0f;
	
	public Transform rain_particel;
	public Transform[] trigger_list;
	public Transform water_light_trans;
	public float water_light_dist_z = 200.0f;
	
	public Texture hint_texture;
	
	private Quaternion m_start_rot;
	private bool m_triggers_enabled = true;
	
	
	private SplineControllerEx m_spline_contr_ex;
	
	public static float s_shake_amplitude = 0.0f;
	public static Quaternion s_shake_rot;
	public static float s_shake_len = 0.0f;
	public static float s_shake_time = 0.0f;

	
	/// <summary>
	/// Pose held while no spline is active: x and y stay fixed here, and only z moves forward.
	/// </summary>
	public static Vector3 s_forced_cam_pos = Vector3.zero; 
	public static Quaternion s_forced_cam_rot = Quaternion.identity;
	
	public static Vector3 s_shake_euler = new Vector3(0,0,0);
	public static Vector3 s_shake_act = new Vector3(0,0,0);

	public static float s_speed = 8.0f;
	public static float s_default_speed = 0.0f;

	/// <summary>
	/// Index of the next trigger to fire; triggers before it have already fired or been skipped.
	/// </summary>
	private int m_trigger_ix = 0;
	
	/// <summary>
	/// Only z is refreshed in UpdateInternal, while UpdateCameraPosition copies the whole position.
	/// </summary>
	public static Vector3 s_camera_pos = Vector3.zero;
	public static Vector3 s_prev_cam_pos = Vector3.zero;
	
	public static Transform s_camera_transform;
	
	public static bool s_spline_cam = false;
	public static bool s_spline_end_to_default = false;
	
	public static camera_movement s_instance;
	
	public static GameObject trigger_obj = null;
			
	/// <summary>
	/// Sets s_camera_transform first because every later step reads it. The forced pose starts as
	/// the current pose, so the non-spline branch holds the starting position. CalcEnemiesCount
	/// runs after the optional editor trigger resolve, so it counts the list that was just rebuilt.
	/// </summary>
	public virtual void  Awake()
	{
		s_instance = this;
		
        s_camera_transform = transform;
        UpdateCameraFromAspectRatio( PlatformUtils.IsLandscape() );
		
	   	m_start_rot = s_camera_transform.rotation;
	    s_speed = speed;
	    s_default_speed = speed;
		
        s_camera_pos = s_camera_transform.position;

		s_spline_cam = false;
		s_spline_end_to_default = false;    
		
		s_forced_cam_pos = s_camera_pos;
		s_forced_cam_rot = m_start_rot;
		
		m_trigger_ix = 0;
		
		m_spline_contr_ex = (SplineControllerEx)(GetComponent(typeof(SplineControllerEx)));
        if ((Application.platform == RuntimePlatform.WindowsEditor) && globals.s_debug_resolve_triggers_on_start)
            OnResolveTriggers(false);

        CalcEnemiesCount();

        // Replaces the hint texture with a same-named one from Resources/_Gui; if the load fails,
        // the inspector texture stays.
        if (globals.s_chinese_version && hint_texture)
        {
            Texture texture = (Texture)Resources.Load("_Gui/" + hint_texture.name, typeof(Texture2D));
            if (texture)
                hint_texture = texture;
        }
	}
	
	public virtual void  UpdateInternal()
	{		
		if (player_controller.s_paused)
			return;
			
        s_prev_cam_pos = s_camera_transform.position;

		// The spline update is skipped when deltaTime is zero, so a zero-time frame does not
		// advance the spline.
		if (s_spline_cam) {
			if (Time.deltaTime != 0.0f)
				m_spline_contr_ex.UpdateInternal();
		} else
		{
            // For example, at s_speed 8 and deltaTime 0.02, the camera moves 0.16 along z.
            s_camera_transform.position = new Vector3(
                    /*x*/ s_forced_cam_pos.x,
                    /*y*/ s_forced_cam_pos.y,
                    /*z*/ s_camera_transform.position.z + Time.deltaTime * s_speed );
                
			s_camera_transform.rotation = s_forced_cam_rot;
		}
				
		s_camera_pos.z = s_camera_transform.position.z;

        if (m_triggers_enabled) { 
            // The loop stops at the first trigger outside the look-ahead, so it relies on
            // trigger_list being in ascending z order. In landscape with the camera at z 100,
            // every remaining trigger below 139 fires this frame; in portrait the limit is 101.
            while ((m_trigger_ix < trigger_list.Length) && 
                   (trigger_list[m_trigger_ix].position.z < s_camera_pos.z + (!PlatformUtils.IsLandscape() ? 1.0f : 39.0f)))
            {                
                trigger_list[m_trigger_ix].gameObject.SendMessage("OnTriggerEnterMy");
	            ++m_trigger_ix;
            }
		}
	}
	
	public virtual void  UpdateCameraPosition()
	{
        s_camera_pos = s_camera_transform.position;
        
        // Keeps the rain 200 units ahead of the camera; the water light follows the camera's x and
        // z but keeps its own height.
        if (rain_particel) {
            Vector3 v = rain_particel.position;
            v.z = s_camera_pos.z + 200;
            rain_particel.position = v;
        }
        
        if (water_light_trans)
            water_light_trans.position = new Vector3(s_camera_pos.x, water_light_trans.position.y, s_camera_pos.z + water_light_dist_z);
    }

    public virtual void OnPreCull()
    {        
    }

	public virtual void  SetDebugPos(float debug_pos)
	{
		// Camera z is debug_pos plus the player's starting camera z. The player keeps its offset
		// from the camera, and the previous position is synced so this frame shows no movement.
		s_camera_transform.position = new Vector3(
				s_camera_transform.position.x, 
				s_camera_transform.position.y, 				
				debug_pos + player_controller.cam_start_position.z);
			
		player_controller.s_player_transform.position = new Vector3(
            player_controller.s_player_transform.position.x,
            player_controller.s_player_transform.position.y,
            s_camera_transform.position.z + player_controller.s_instance.GetRelPos().z);
        
        s_prev_cam_pos = s_camera_transform.position;
	}
	
	/// <summary>
	/// The timer runs from 1 down to 0 over one second, so the lerp goes from the starting density
	/// to _dest_fog. The loop ends when Mathf.Max clamps the timer to exactly zero.
	/// </summary>
	public virtual IEnumerator FogLerp2(float _dest_fog)
	{
		float fog_start = RenderSettings.fogDensity;
		const float fog_len = 1.0f;
		float fog_timer = fog_len;

        while (fog_timer != 0.0f)
		{
			fog_timer = Mathf.Max(0.0f, fog_timer - Time.deltaTime);
			RenderSettings.fogDensity = Mathf.Lerp(_dest_fog, fog_start, fog_timer);
			yield return null;
		}
	}
	
    /// <summary>
    /// Stores the current player and camera pose as the start of a four-second blend. The end
    /// y-offset equals the start, so the height offset does not change.
    /// </summary>
    public virtual void  OnSplineStart()
	{
		s_spline_cam = true;
		
		const float lerp_len = 4.0f;
		
		player_controller.s_lerp_timer = lerp_len;
        player_controller.s_lerp_len = lerp_len;
		
		player_controller.s_lerp_start_player_pos = player_controller.s_player_pos;
		player_controller.s_lerp_start_player_rot = player_controller.s_player_transform.rotation;
		
		player_controller.s_lerp_start_cam_pos = s_camera_transform.position;
		player_controller.s_lerp_start_cam_rot = s_camera_transform.rotation;
		
		player_controller.s_lerp_start_player_cam_offset_y = player_controller.s_player_cam_offset_y;
		
		player_controller.s_lerp_end_player_cam_offset_y = player_controller.s_player_cam_offset_y;
	}
	
    /// <summary>
    /// Starts a two-second blend from the current pose. With s_spline_end_to_default, the blend
    /// heads back to the starting offset and the camera's forced pose is reset to the starting
    /// pose. Fog then fades to zero.
    /// </summary>
    public virtual void  OnSplineFinished()
	{
		s_spline_cam = false;
		
		const float lerp_len = 2.0f;
		
		player_controller.s_lerp_timer = lerp_len;
        player_controller.s_lerp_len = lerp_len;
		
		player_controller.s_lerp_start_player_pos = player_controller.s_player_pos;
		player_controller.s_lerp_start_player_rot = player_controller.s_player_transform.rotation;

		player_controller.s_lerp_start_cam_pos = s_camera_transform.position;
		player_controller.s_lerp_start_cam_rot = s_camera_transform.rotation;
		
		player_controller.s_lerp_start_player_cam_offset_y = player_controller.s_player_cam_offset_y;

		if (s_spline_end_to_default)
		{
			player_controller.s_lerp_end_player_cam_offset_y = player_controller.s_start_player_cam_offset_y;
		
			s_camera_transform.rotation = player_controller.cam_start_rotation;
			s_forced_cam_pos = player_controller.cam_start_position;
			s_forced_cam_rot = player_controller.cam_start_rotation;
		}
		
        StartCoroutine(FogLerp2(0.0f));		
	}
	
    public virtual void  OnSetWaterLight(GameObject _water_light)
	{
		water_light_trans = (_water_light) ? _water_light.transform : null;
	}
	
    public virtual void  OnEnableTriggers()
	{
		m_triggers_enabled = true;
	}
	
    public virtual void  OnDisableTriggers()
	{
		m_triggers_enabled = false;
	}
	
    public virtual void  OnToggleTriggers()
	{
		m_triggers_enabled = !m_triggers_enabled;
	}
	
	/// <summary>
	/// For example, amplitude 2 gives x and y shake angles between 1.6 and 2, and none around z.
	/// </summary>
	public static void  StartShake(float shake_amplitude)
	{
		s_shake_time = 0.0f;
		s_shake_len = 1.0f;
		
		s_shake_amplitude = shake_amplitude;
		
		s_shake_euler = s_shake_amplitude * new Vector3(UnityEngine.Random.Range(0.8f, 1.0f), UnityEngine.Random.Range(0.8f, 1.0f), 0.0f );
		s_shake_act = s_shake_euler;
	}
	
	/// <summary>
	/// Moves s_speed toward new_speed by deltaTime each frame, about one unit per second, until it
	/// is within 0.1.
	/// </summary>
	public static IEnumerator SetCameraSpeed(float new_speed)
	{		
		print(s_speed.ToString());
		while(Mathf.Abs(s_speed - new_speed) > 0.1f)
		{
			print(s_speed.ToString());
			if (s_speed < new_speed)
				s_speed += Time.deltaTime;
			else
				s_speed -= Time.deltaTime;
			yield return null;
		}
	}
	
        
    /// <summary>
    /// Returns the number of triggers found, or 0 if the tagged world clipper, the main camera or
    /// either script is missing. Only layer-19 objects ahead of the clipper in z are kept. An
    /// attack_spline with a pin_index other than -1 is left out. Sorting uses TriggerComparer.
    /// </summary>
    public static int OnResolveTriggers(bool _destroy_colliders)
    {
        GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));

        GameObject wclip_obj = GameObject.FindGameObjectWithTag("Cell");
        GameObject camera_obj = GameObject.FindGameObjectWithTag("MainCamera");

        if (wclip_obj == null)
        {
            Debug.Log("No world clipper in scene");
            return 0;
        }
        if (camera_obj == null)
        {
            Debug.Log("No MainCamera in scene");
            return 0;
        }

        WorldClipper wclip = (WorldClipper)(wclip_obj.GetComponent(typeof(WorldClipper)));
        camera_movement cmov = (camera_movement)(camera_obj.GetComponent(typeof(camera_movement)));

        if (wclip == null)
        {
            Debug.Log("No cell in scene resolved");
            return 0;
        }
        if (cmov == null)
        {
            Debug.Log("No MainCamera script");
            return 0;
        }

        ArrayList lst = new ArrayList();
        for (int i = 0; i < objects.Length; ++i)
        {
            GameObject obj = objects[i];
            if (obj.layer == 19) //"WorldClipTriggers")
            {
                if (obj.transform.position.z > wclip.transform.position.z)
                {
                    attack_spline attack_spl = (attack_spline)(obj.GetComponent(typeof(attack_spline)));
                    if (attack_spl && (attack_spl.pin_index != -1))                    
                        continue;
                    lst.Add(obj.transform);
                    if (_destroy_colliders)
                        DestroyImmediate(obj.GetComponent(typeof(BoxCollider)));
                }
            }
        }

        lst.Sort(new TriggerComparer());

        cmov.trigger_list = (Transform[])(new UnityScript.Lang.Array(lst)).ToBuiltin(typeof(Transform));
        return cmov.trigger_list.Length;
    }
    
	/// <summary>
	/// Adds up attacker_count only for triggers whose attack_spline has an attacker and a positive
	/// count.
	/// </summary>
	public virtual void CalcEnemiesCount()
    {
        attack_spline attack_spl;
        globals.s_spawned_enemies_count = 0;
        for (int i = 0; i < this.trigger_list.Length; ++i)
        {
            attack_spl = (attack_spline)(this.trigger_list[i].GetComponent(typeof(attack_spline)));
            if (attack_spl && attack_spl.attacker && (attack_spl.attacker_count > 0))
                globals.s_spawned_enemies_count += attack_spl.attacker_count;
        }
        
    }

    public virtual void UpdateCameraFromAspectRatio( bool _wide_screen )
    {		
		if (_wide_screen)
			camera_widescreen.ApplyToCamera( camera );
		else
			camera_normal.ApplyToCamera( camera );
    }
    
	/// <summary>
	/// A forward jump over 5 units, or any move back over 0.5, counts as a jump. Moving back resets
	/// the index to 0. The index then passes every trigger inside the look-ahead without sending
	/// any message, so only triggers ahead still fire.
	/// </summary>
	public virtual void  SeekTriggers()
	{
		if (!m_triggers_enabled)
			return;
			
		bool camera_jumped = false;
		
		if ( (s_camera_transform.position.z - s_camera_pos.z) > 5.0f )
			camera_jumped = true;
		else if ( (s_camera_pos.z - s_camera_transform.position.z) > 0.5f )
		{
			camera_jumped = true;
			m_trigger_ix = 0;
		}

		if (camera_jumped)
		while ( (m_trigger_ix < trigger_list.Length) 
			&& ( trigger_list[m_trigger_ix].position.z < s_camera_transform.position.z + (!PlatformUtils.IsLandscape() ? 1.0f : 39.0f) ) )
		{			
			++m_trigger_ix;
		}
	}
}
