/*
 * Lets the player switch planes by dragging horizontally across a row of plane models, then slides
 * the row so the chosen plane is centred. Update turns each 40-pixel drag step into an index
 * change. The AlignSelectedPlane coroutine animates the row and blocks further input until it
 * finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gui_plane_selection : MonoBehaviour
{
	public GUISkin mySkin;
	public Transform planes_root_trans;
	
	private float m_start_mouse_pos_x;
	private int m_plane_ix;	
	private float m_start_local_pos_x;
	private bool m_moving;
	private bool m_wait_mouse_up;
	
	public void Start ()
	{
		// The whole hierarchy is shown only when the plane-selection overlay is used.
		if ( gui_main_menu.s_initialized || globals.s_debug_show_plane_select_always )
			gameObject.SetActiveRecursively ( true );
		else
			gameObject.SetActiveRecursively ( false );
	}
	
	public void OnGUI ()
	{
		GUI.skin = mySkin;
	}
	
	public void Update ()
	{
		if ( m_moving )
			return;
			
		m_wait_mouse_up = false;
		
		if ( Input.GetMouseButtonDown ( 0 ) )
		{
			m_start_mouse_pos_x = Input.mousePosition.x;
		}
		
		if ( Input.GetMouseButton ( 0 ) )
		{
			float move_diff = ( Input.mousePosition.x - m_start_mouse_pos_x );
			// Each 40-pixel drag changes the plane by one; resetting the start x lets a longer
			// drag step again.
			if ( Mathf.Abs ( move_diff ) > 40.0f )
			{
				m_start_mouse_pos_x = Input.mousePosition.x;
				if ( move_diff > 0.0f ) // Move right
				{
				    m_plane_ix++;
				
					// The index is clamped to the list, so dragging past either end has no further
					// effect.
					if ( m_plane_ix >= player_controller.s_instance.plane_models_list.Length )
					    m_plane_ix = player_controller.s_instance.plane_models_list.Length - 1;
				}
				else // Move left
				{
				    m_plane_ix--;
				    if ( m_plane_ix < 0 )
					    m_plane_ix = 0;
				}
				
				player_controller.s_plane_model_ix = m_plane_ix;
				StartCoroutine_Auto ( AlignSelectedPlane () );
			}
		}
	}
	
	public IEnumerator AlignSelectedPlane ()
	{
		m_moving = true;
		m_wait_mouse_up = true;
		
		float start_local_pos_x = planes_root_trans.localPosition.x;
		float move_timer = 0.5f;
		while ( move_timer > 0.0f )
		{
			Vector3 pos = planes_root_trans.localPosition;
			// SmoothStep takes 2 * move_timer, which runs from 1 at the start to 0 at the end. The
			// row therefore moves from its starting x to -index*16, for example -32 for plane 2.
			pos.x = Mathf.SmoothStep ( -m_plane_ix * 16.0f, start_local_pos_x, 2.0f * move_timer );
			planes_root_trans.localPosition = pos;
			
			move_timer -= Time.deltaTime;
			yield return null;
		}
		
		Vector3 end_pos = planes_root_trans.localPosition;
		// Snaps to the exact target in case the last frame stopped short.
		end_pos.x = -m_plane_ix * 16.0f;
		planes_root_trans.localPosition = end_pos;
		// Resetting the baseline keeps a held drag from triggering another step at once.
		m_start_mouse_pos_x = Input.mousePosition.x;
		
		m_moving = false;
	}
}
