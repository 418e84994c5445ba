/*
 * Loads player options from PlayerPrefs in Awake, pushes the control options into
 * player_controller, and sets the music and listener volumes. Each frame GUIPlayerSettings draws
 * the settings panel and uses m_menu_type to choose between the main page, the tilt calibration
 * page and the button layout page; the sub-pages return to the main page by resetting that field.
 * Control and volume edits stay in fields and are written to PlayerPrefs and player_controller
 * only when Back is pressed on the main page, while a button layout change is saved at once. The
 * static helpers read through s_instance, so they need Awake to have run. SetGuiFonts swaps skin
 * fonts by screen height and language, and the file also declares the ShopData record and the page
 * enum.
 */
using UnityEngine;

[System.Serializable]
public class gui_settings : MonoBehaviour
{
	/// <summary>
	/// Values for s_graphic_quality, which is loaded and saved as a plain int.
	/// </summary>
	public const  int  GQUALITY_NORMAL		= 0;
	public const  int  GQUALITY_EXTRA_FPS	= 1;
	public const  int  GQUALITY_LOW			= 2;
	
	/// <summary>
	/// Control type values; the selection grid orders cells differently (cell 1 is relative touch,
	/// cell 2 is tilt), so GUIPlayerSettings maps between the two.
	/// </summary>
	public const  int  TYPE_TOUCH_ABSOLUTE		= 0;
	public const  int  TYPE_TILT				= 1;
	public const  int  TYPE_RELATIVE_TOUCH		= 2;
	public const  int  TYPE_TOUCH_DUAL			= 3;

	/// <summary>
	/// Layout values index buttons_layout_list and are cast to eButtonLayout when the weapon
	/// textures are refreshed.
	/// </summary>
	public const  int  BUTTON_LAYOUT_TOP			= 0;	
	public const  int  BUTTON_LAYOUT_3_FINGERS_LEFT	= 1;
	public const  int  BUTTON_LAYOUT_3_FINGERS_RIGHT= 2;
	public const  int  BUTTON_LAYOUT_4_FINGERS		= 3;
	public const  int  BUTTON_LAYOUT_4_FINGERS_INVS	= 4;


	/// <summary>
	/// Multiplier applied to the effects volume in ApplySoundVolume; Awake sets it to 0.4 on
	/// iPhone/iPad and 0.7 on Android, and leaves it at 1 elsewhere.
	/// </summary>
	public static float s_volume_ratio = 1.0f;

	/// <summary>
	/// Replaced in Awake by 30% of screen height unless a saved value exists, e.g. a 960 px tall
	/// screen gives 288.
	/// </summary>
	public static int   s_joystick_y_pos = 320;
	public static float s_relative_sensitivity = 1.5f;
	public static int   s_graphic_quality = GQUALITY_EXTRA_FPS;
	public static int   s_buttons_layout = BUTTON_LAYOUT_TOP;
	/// <summary>
	/// Labels in grid cell order for a two-column grid: Touch | Relative Touch on the first row,
	/// Tilt | Joypad on the second.
	/// </summary>
	public static string[] s_controls_texts = {"Touch", "Relative Touch", "Tilt", "Joypad"};
	/// <summary>
	/// Same four entries as s_controls_texts in the same order; Awake localizes them for the
	/// Chinese version, and the grid draws this array.
	/// </summary>
	public static string[] s_controls_texts_translated = {"Touch", "Relative Touch", "Tilt", "Joypad"};
	
	// internal
	private eSettingsMenuType m_menu_type = eSettingsMenuType.SMT_MAIN;

	/// <summary>
	/// Tilt sensitivity, edited by a slider with range 0.1 to 0.6.
	/// </summary>
	private float m_controls_sensitivity    = 0.35f;
	/// <summary>
	/// Calibrated tilt rest angle; the Done button stores it clamped to -0.95..0.1.
	/// </summary>
	private float m_controls_zero_pos       = -0.5f;
	private int   m_controlls_type          = TYPE_TOUCH_ABSOLUTE;
	private float m_music_volume			= 1.0f;
	private float m_sound_volume			= 1.0f;
	/// <summary>
	/// Filter state carried between calibration frames; it is not reset when the calibration page
	/// is reopened.
	/// </summary>
	private float m_prev_zero_pos			= 0.0f;

	private AudioSource m_music				= null;
	/// <summary>
	/// Volumes captured on mouse press, so that on release the code can tell whether the effects
	/// slider moved.
	/// </summary>
	private float       m_prev_music_volume = 1.0f;
	private float       m_prev_sound_volume = 1.0f;
	public  Texture plane_front;
	public  Texture white_texture;
	public  Texture calibrate_slide_bar;
	public  AudioSource	button_sound;
	public  Texture chain_texture;
	
	private GUIMy m_gui_my = null;
	/// <summary>
	/// Volume the music source had at Awake; the music slider scales this value, so a slider value
	/// of 1 means this volume.
	/// </summary>
	private float m_original_music_volume = 1.0f;
	
	/// <summary>
	/// When true, a layout change also refreshes the player's special weapon textures right away.
	/// </summary>
	public  bool  in_game = false;
	
	// fonts
	public  Font	font_normal;
	public  Font	font_small;
	public  Font	font_2nd_normal;
	public  Font	font_2nd_small;
	public  Font 	font_480_normal;
	public  Font	font_480_small;
	public  Font	font_480_2nd_normal;
	public  Font	font_480_2nd_small;
	public  Font	font_normal_chinese;
	public  Font	font_small_chinese;
	// textures
	public  Texture[] buttons_layout_list;
	
	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one the static helpers use.
	/// </summary>
	public static gui_settings s_instance = null;
	
	//=======================================================================
	public virtual void Awake ()
	{
		s_instance = this;

		m_gui_my = gameObject.AddComponent( typeof(GUIMy) ) as GUIMy;

		m_menu_type = eSettingsMenuType.SMT_MAIN;
		// Xperia defaults to relative touch with sensitivity 2; the saved preferences read below
		// override these defaults.
		if( globals.s_sony_xperia )
		{
			m_controlls_type = TYPE_RELATIVE_TOUCH;
			s_relative_sensitivity = 2;
		}

		if( globals.s_chinese_version )
		{
			for( int i = 0; i < 4; ++i )
			  s_controls_texts_translated [ i ] = TextsLibrary.LocalizeText(s_controls_texts [ i ]);
		}


		// Each saved control value replaces its default and is also passed to player_controller,
		// so the player uses it before the menu is opened.
		if( PlayerPrefs.HasKey( "controlls_type" ) ) 
		{
			m_controlls_type = PlayerPrefs.GetInt( "controlls_type" );
			player_controller.SetControllsType( m_controlls_type );
		}
		
		if( PlayerPrefs.HasKey( "controlls_zero_pos" ) ) 
		{
			m_controls_zero_pos  = PlayerPrefs.GetFloat( "controlls_zero_pos" );
			player_controller.SetControllsZeroPos( m_controls_zero_pos );
		}
		
		if( PlayerPrefs.HasKey( "controlls_sensitivity" ) ) 
		{
			m_controls_sensitivity = PlayerPrefs.GetFloat( "controlls_sensitivity" );
			player_controller.SetControllsSensitivity( m_controls_sensitivity );
		}

		if( PlayerPrefs.HasKey( "relative_sensitivity" ) ) 
			s_relative_sensitivity = PlayerPrefs.GetFloat( "relative_sensitivity" );
		
		if( PlayerPrefs.HasKey( "music_volume" ) ) 
			m_music_volume = PlayerPrefs.GetFloat( "music_volume" );
		if( PlayerPrefs.HasKey( "sound_volume" ) ) 
			m_sound_volume = PlayerPrefs.GetFloat( "sound_volume" );
		
		if( PlayerPrefs.HasKey( "graphic_quality" ) ) 
			s_graphic_quality = PlayerPrefs.GetInt( "graphic_quality" );
		
		s_joystick_y_pos = (int)(PlatformUtils.GetScreenHeight() * 0.3f);
		if( PlayerPrefs.HasKey( "joystick_y_pos" ) ) 
		  s_joystick_y_pos = PlayerPrefs.GetInt( "joystick_y_pos" );
		
		if( PlayerPrefs.HasKey( "buttons_layout" ) ) 
			s_buttons_layout =  PlayerPrefs.GetInt( "buttons_layout" );
		
		GameObject go = GameObject.Find( "Music" );
		m_music = (go == null ) ? null : go.GetComponent<AudioSource>(); 
		
		// ignoreListenerVolume keeps the music independent of AudioListener.volume, which carries
		// the effects volume.
		if( m_music != null  ) 
		{
			m_original_music_volume = m_music.volume;
			m_music.ignoreListenerVolume = true;
			SetMusicVolume( m_music_volume );
		}
		
		if( PlatformUtils.IsIPhoneOrIPad() )
			s_volume_ratio = 0.4f;
		else if( PlatformUtils.IsAndroid() )
			s_volume_ratio = 0.7f;

		// Runs after s_volume_ratio is chosen and m_sound_volume is loaded, so the listener starts
		// at the saved effects level.
		ApplySoundVolume();
	}

	/// <summary>
	/// Shows a plane marker that follows the device tilt and stores the filtered angle as the zero
	/// position when Done is pressed.
	/// </summary>
	public virtual void GUICalibration()
	{	
		// ==== get calibrated tilt ====
		float f = 0;
		Vector3 acceleration = Vector3.zero;
		// Without an accelerometer, the mouse height over a 480 px range is mapped to -1..1; e.g.
		// y = 360 gives 0.75 * 2 - 1 = 0.5.
		if( PlatformUtils.GetAccelerationInput( ref acceleration ) )
		  f = acceleration.y;
		else
			f = Mathf.Clamp( (Input.mousePosition.y / 480 ), 0.0f, 1.0f ) * 2.0f - 1.0f;

		// filter
		f = m_prev_zero_pos * 0.9f + Mathf.Clamp( f, -0.95f, 0.1f ) * 0.1f;
		// The line above is a low-pass filter: each frame it moves 10% toward the clamped raw
		// value; e.g. prev 0 and raw -0.5 give -0.05.
		m_prev_zero_pos =  f;


		// ===== gui =====
		Color old_col = GUI.color;
		GUI.color = new Color( 0, 0, 0, 0.9f); 
		GUI.DrawTexture( PlatformUtils.GuiRectFull(), white_texture );
		GUI.color = old_col;
		
		// === body ===
		GUI.Box( PlatformUtils.GuiRect( 0, 0, 320, 480 ), string.Empty, new GUIStyle("box_2_empty") );
		if ( calibrate_slide_bar ) 
			GUI.DrawTexture( PlatformUtils.GuiRect( 148, 58, 24, 84), calibrate_slide_bar );

		// slider
		GUI.color = old_col;
		// Maps -0.95..0.1 onto 0..1, so the plane is drawn between y 28 and 108; e.g. f = -0.425
		// gives 0.5, so y = 68.
		float slide_value = ( f + 0.95f ) / 1.05f;
		GUI.DrawTexture( PlatformUtils.GuiRect( 128, 28 + slide_value * 80, 64, 64), plane_front );
		
		// === text ===
		GUIMy.Label( PlatformUtils.GuiRect( 10, 200, 300, 150 ), "Hold Your Device at Desired Playing Angle");
		
		// Done only updates the field; it reaches PlayerPrefs and player_controller when Back is
		// pressed on the main page.
		if( m_gui_my.ButtonAccept( PlatformUtils.GuiRect( 80, 400, 160, 50 ), "Done" ) )
		{
			m_controls_zero_pos = Mathf.Clamp( f, -0.95f, 0.1f );
			m_menu_type = eSettingsMenuType.SMT_MAIN;
		}
	}
	
	/// <summary>
	/// Five image buttons, one per layout; the current layout is drawn with the selected style.
	/// </summary>
	public virtual void GUIButtonLayout()
	{
		globals.ShadowTextSmall( PlatformUtils.GuiRect( 10, 30, 300, 50 ), "Buttons Layout", new Color( 2,2,2,1 ), eTextAlign.TA_CENTER );

		// Remembered so the preference is written only on frames where a button changed the
		// layout.
		int prev_layout = s_buttons_layout;
		if (GUI.Button ( PlatformUtils.GuiRectNS( 20, 260, 88, 88 ), buttons_layout_list[BUTTON_LAYOUT_3_FINGERS_LEFT], new GUIStyle( s_buttons_layout == BUTTON_LAYOUT_3_FINGERS_LEFT ? "button_selected" : "button_small" ) ) )
		  s_buttons_layout = BUTTON_LAYOUT_3_FINGERS_LEFT;
		if (GUI.Button ( PlatformUtils.GuiRectNS( 220, 260, 88, 88 ), buttons_layout_list[BUTTON_LAYOUT_4_FINGERS], new GUIStyle( s_buttons_layout == BUTTON_LAYOUT_4_FINGERS ? "button_selected" : "button_small" ) ) )
		  s_buttons_layout = BUTTON_LAYOUT_4_FINGERS;
		if (GUI.Button ( PlatformUtils.GuiRectNS( 20, 340, 88, 88 ), buttons_layout_list[BUTTON_LAYOUT_3_FINGERS_RIGHT], new GUIStyle( s_buttons_layout == BUTTON_LAYOUT_3_FINGERS_RIGHT ? "button_selected" : "button_small" ) ) )
		  s_buttons_layout = BUTTON_LAYOUT_3_FINGERS_RIGHT;
		if (GUI.Button ( PlatformUtils.GuiRectNS( 220, 340, 88, 88 ), buttons_layout_list[BUTTON_LAYOUT_4_FINGERS_INVS], new GUIStyle( s_buttons_layout == BUTTON_LAYOUT_4_FINGERS_INVS ? "button_selected" : "button_small" ) ) )
		  s_buttons_layout = BUTTON_LAYOUT_4_FINGERS_INVS;
		if (GUI.Button ( PlatformUtils.GuiRectNS( 120, 340, 88, 88 ), buttons_layout_list[BUTTON_LAYOUT_TOP], new GUIStyle( s_buttons_layout == BUTTON_LAYOUT_TOP ? "button_selected" : "button_small" ) ) )
		  s_buttons_layout = BUTTON_LAYOUT_TOP;
	  
		if( m_gui_my.ButtonCancel( PlatformUtils.GuiRect( 40, 425, 240, 50 ), "Back", "button_small" ) )
			m_menu_type = eSettingsMenuType.SMT_MAIN;
		
		// Unlike the main page's settings, the layout is saved immediately and does not wait for
		// Back.
		if( prev_layout != s_buttons_layout )
		{
			PlayerPrefs.SetInt( "buttons_layout", s_buttons_layout );
			if( in_game )
				player_controller.s_instance.RecalcAllSpecialWeaponTextures( (eButtonLayout) s_buttons_layout );
		}
	}
	
	
	
	public virtual void GUIPlayerSettings()
	{
		// bg
		GUI.Box( PlatformUtils.GuiRectFull(), " " );
		GUI.Box( PlatformUtils.GuiRectFull(), " " );
		// In scaled portrait mode the frame is drawn 3 px outside the 320x480 area; otherwise it
		// is inset 3 px.
		if( PlatformUtils.IsGuiScaled() && !PlatformUtils.IsLandscape() )
		{
			GUI.Box( PlatformUtils.GuiRect( -3, -3, 320+6, 480+6 ), string.Empty, new GUIStyle("box_2_empty") );
			GUI.Box( PlatformUtils.GuiRect( 0, 0, 320, 480 ), " " );	// top
			GUI.Box( PlatformUtils.GuiRect( 0, 0, 320, 480 ), " " );	// top		
		}
		else
		{
			GUI.Box( PlatformUtils.GuiRect( 0, 0, 320, 480 ), string.Empty, new GUIStyle("box_2_empty") );
			GUI.Box( PlatformUtils.GuiRect( 3, 3, 320-6, 480-6 ), " " );	// top
			GUI.Box( PlatformUtils.GuiRect( 3, 3, 320-6, 480-6 ), " " );	// top
		}
		
		// draw current menu
		if( m_menu_type == eSettingsMenuType.SMT_CALIBRATION )
			GUICalibration();
		else
		if( m_menu_type == eSettingsMenuType.SMT_BUTTON_LAYOUT )
			GUIButtonLayout();
		else
		{
			// === Control selection ===
			GUI.Box( PlatformUtils.GuiRect(   0, 0, 320, 241 ), string.Empty, new GUIStyle("box_2") );
			GUI.Box( PlatformUtils.GuiRect(   3, 3, 320-6, 235 ), " " );	// top
			GUI.Box( PlatformUtils.GuiRect(   3, 3, 320-6, 235 ), " " );	// top		
		
			globals.ShadowTextSmall( PlatformUtils.GuiRect( 50, 5, 220, 20 ), "Control", new Color( 2,2,2,1 ), eTextAlign.TA_CENTER );
			int grid_pos = 0;
			// Converts the control type to a grid cell; an unknown type leaves cell 0, so the
			// second switch below turns it into absolute touch.
			switch( m_controlls_type )
			{
			case TYPE_TOUCH_ABSOLUTE:	grid_pos = 0;	break;
			case TYPE_RELATIVE_TOUCH:	grid_pos = 1;	break;
			case TYPE_TILT:				grid_pos = 2;	break;
			case TYPE_TOUCH_DUAL:		grid_pos = 3;	break;
			}
			
			grid_pos = GUI.SelectionGrid( PlatformUtils.GuiRect( -3, 30, 320+6, 100 ), grid_pos, s_controls_texts_translated, 2, new GUIStyle("button_small_grid") );
			// Arrow keys move within the 2x2 grid: odd cells are in the right column and cells 2
			// and 3 in the bottom row; e.g. cell 1 with Left gives 0, and cell 0 with Down gives
			// 2.
			if( m_gui_my.GetKeyDown( KeyCode.LeftArrow ) && (grid_pos%2) != 0 )
				grid_pos --;
			else
			if( m_gui_my.GetKeyDown( KeyCode.RightArrow ) && (grid_pos%2) == 0 )
				grid_pos ++;
			else
			if( m_gui_my.GetKeyDown( KeyCode.DownArrow ) && grid_pos < 2 )
				grid_pos += 2;
			else
			if( m_gui_my.GetKeyDown( KeyCode.UpArrow ) && grid_pos >= 2 )
				grid_pos -= 2;
			
			// Converts the cell back to a control type, which is the inverse of the switch above.
			switch( grid_pos )
			{
			case 0:	m_controlls_type = TYPE_TOUCH_ABSOLUTE;		break;
			case 2:	m_controlls_type = TYPE_TILT;				break;
			case 1:	m_controlls_type = TYPE_RELATIVE_TOUCH;		break;
			case 3:	m_controlls_type = TYPE_TOUCH_DUAL;	 		break;			
			}
			
			// Only tilt and relative touch have extra options; the other types show no slider.
			if( m_controlls_type == TYPE_TILT )
			{
				if( GUIMy.ButtonStatic( PlatformUtils.GuiRect( 40, 130, 240, 50 ), "Calibrate Tilt", "button_small" ) )
					m_menu_type = eSettingsMenuType.SMT_CALIBRATION;

				globals.ShadowTextSmall( PlatformUtils.GuiRect( 15,  183, 160, 50 ), "Tilt sensitivity", new Color( 2,2,2,1 ), eTextAlign.TA_CENTER );
				m_controls_sensitivity = GUI.HorizontalSlider( PlatformUtils.GuiRectNS( 160, 193, 160, 40 ), m_controls_sensitivity, 0.1f, 0.6f );
			}
			else
			if( m_controlls_type == TYPE_RELATIVE_TOUCH )
			{
				globals.ShadowTextSmall( PlatformUtils.GuiRect( 15,  153, 160, 50 ), "Touch sensitivity", new Color( 2,2,2,1 ), eTextAlign.TA_CENTER );
				s_relative_sensitivity = GUI.HorizontalSlider( PlatformUtils.GuiRectNS( 160, 163, 160, 40 ), s_relative_sensitivity, 1, 4 );

			}
			
			// On Xperia the button layout section is hidden.
			if( !globals.s_sony_xperia )
			{
				GUI.Box( PlatformUtils.GuiRect(   0, 246, 320, 54 ), string.Empty, new GUIStyle("box_2") );
				GUI.Box( PlatformUtils.GuiRect(   3, 249, 320-6, 48 ), " " );	// top
				GUI.Box( PlatformUtils.GuiRect(   3, 249, 320-6, 48 ), " " );	// top		

				// button layout
				if( GUIMy.ButtonStatic( PlatformUtils.GuiRect( 40, 250, 240, 50 ), "Buttons Layout", "button_small" ) )
				{
					m_menu_type = eSettingsMenuType.SMT_BUTTON_LAYOUT;
					// Returning skips the rest of the main page this frame; the layout page is
					// drawn from the next frame on.
					return;
				}
			}
	
			// === sounds pos ===
			GUI.Box( PlatformUtils.GuiRect(   0, 303, 320, 114 ), string.Empty, new GUIStyle("box_2") );
			GUI.Box( PlatformUtils.GuiRect(   3, 306, 320-6, 108 ), " " );	// top
			GUI.Box( PlatformUtils.GuiRect(   3, 306, 320-6, 108 ), " " );	// top		
			
			globals.ShadowTextSmall( PlatformUtils.GuiRect( 20, 311, 140, 50 ), "Music volume", new Color( 2,2,2,1 ), eTextAlign.TA_CENTER );
			
			// A snapshot at press time, compared on release below.
			if( Input.GetMouseButtonDown( 0 ) ) 
			{
				m_prev_music_volume = m_music_volume;
				m_prev_sound_volume = m_sound_volume;
			}
			
			float prev_value = m_music_volume;
			m_music_volume =  GUI.HorizontalSlider( PlatformUtils.GuiRectNS( 160, 320, 160, 40 ), m_music_volume, 0.0f, 1 );
			// Music volume is applied live while dragging, but is saved only on Back.
			if( m_music_volume != prev_value  && m_music != null ) 
				SetMusicVolume( m_music_volume );
		
		
			globals.ShadowTextSmall( PlatformUtils.GuiRect( 20, 361, 140, 50 ), "Effects volume", new Color( 2,2,2,1 ), eTextAlign.TA_CENTER );
			prev_value = m_sound_volume;
			m_sound_volume = GUI.HorizontalSlider( PlatformUtils.GuiRectNS( 160, 370, 160, 40 ), m_sound_volume, 0.0f, 1 );
			// On release, a sample effect plays if the effects volume differs from its value at
			// press time, so a drag that ends where it began plays nothing.
			if ( Input.GetMouseButtonUp( 0 ) ) 
			{
				if( m_prev_sound_volume != m_sound_volume )
					button_sound.Play();
			}
			// back
			if( m_gui_my.ButtonCancel( PlatformUtils.GuiRect( 40, 425, 240, 50 ), "Back", "button_small" ) )
			{
				// Back commits every main page setting to player_controller and PlayerPrefs, then
				// sends OnLeaveSettings to the components on this GameObject.
				m_menu_type = eSettingsMenuType.SMT_MAIN;
				
				player_controller.SetControllsType( m_controlls_type );
				PlayerPrefs.SetInt( "controlls_type", m_controlls_type );
				
				player_controller.SetControllsZeroPos( m_controls_zero_pos );
				PlayerPrefs.SetFloat( "controlls_zero_pos", m_controls_zero_pos );
				
				player_controller.SetControllsSensitivity( m_controls_sensitivity );
				PlayerPrefs.SetFloat( "controlls_sensitivity", m_controls_sensitivity );

				PlayerPrefs.SetFloat( "relative_sensitivity", s_relative_sensitivity );				
				
				PlayerPrefs.SetFloat( "music_volume", m_music_volume );
				PlayerPrefs.SetFloat( "sound_volume", m_sound_volume );

				// Graphic quality and joystick position are not edited on these pages; their
				// current static values are written back.
				PlayerPrefs.SetInt( "graphic_quality", s_graphic_quality );				
				PlayerPrefs.SetInt( "joystick_y_pos", s_joystick_y_pos );				
				
				SendMessage( "OnLeaveSettings" );
			}
		}
	}

	//=======================================================================
	public static AudioSource GetMusic()
	{ 
		// Returns null before any instance has awoken, unlike GetMusicVolume and ApplySoundVolume,
		// which dereference s_instance directly.
		if( s_instance == null ) return null;
		return s_instance.m_music;
	}
	
	public static float GetMusicVolume()
	{
		return s_instance.m_music_volume;
	}
	
	public static void ApplySoundVolume()
	{
		// Sets the global listener volume; e.g. on Android with effects at 0.5 it is 0.7 * 0.5 =
		// 0.35.
		AudioListener.volume = s_volume_ratio * s_instance.m_sound_volume;
	}

	public virtual void SetMusicVolume( float _volume )
	{
		if( m_music != null ) 
		{
			// Scales the music by its original volume; e.g. original 0.8 and slider 0.5 give 0.4.
			m_music.volume = _volume * m_original_music_volume;
			// With both distances at 20000, listener distance does not change the music's loudness
			// within that range.
			m_music.minDistance = 20000.0f;
			m_music.maxDistance = 20000.0f;
		}
	}
	
	/// <summary>
	/// On iPhone/iPad or Android only, it rewrites the skin's fonts in passes: the base skin font
	/// by resolution and language, Chinese fonts back to the Latin normal and small fonts,
	/// resolution swaps in either direction, then Latin to Chinese for the Chinese version.
	/// Converting to Latin first lets the resolution pass recognise the fonts.
	/// </summary>
	public virtual void SetGuiFonts( GUISkin _skin )
	{
		if( PlatformUtils.IsIPhoneOrIPad() || PlatformUtils.IsAndroid() )
		{
			// Screens 512 px tall or shorter use the 480-line fonts.
			bool low_res = PlatformUtils.GetScreenHeight() <= 512;
			if( globals.s_chinese_version )
				_skin.font = ( !low_res ) ? font_normal_chinese : font_480_normal;
			else
				_skin.font = ( !low_res ) ? font_normal : font_480_normal;
			
			for( int i = 0; i < _skin.customStyles.Length; ++i )
			{
				// Styles whose name contains "666" are skipped in both language passes but not in
				// the resolution passes.
				if( _skin.customStyles[ i ].name.IndexOf( "666" ) != -1 ) // do not change font of numeric   
				  continue;
				
				if( _skin.customStyles[ i ].font == font_normal_chinese )
					_skin.customStyles[ i ].font = font_normal;
				else
				if( _skin.customStyles[ i ].font == font_small_chinese ) 
					_skin.customStyles[ i ].font = font_small; 
			}

			if( low_res )
			{
				for( int i = 0; i < _skin.customStyles.Length; ++i )
					if( _skin.customStyles[ i ].font ==  font_normal )
						_skin.customStyles[ i ].font = font_480_normal;
				    else 
					if( _skin.customStyles[ i ].font ==  font_small ) 
						_skin.customStyles[ i ].font = font_480_small;
					else 
				    if( _skin.customStyles[ i ].font ==  font_2nd_small )
						_skin.customStyles[ i ].font = font_480_2nd_small;
				    else 
					if( _skin.customStyles[ i ].font ==  font_2nd_normal )
						_skin.customStyles[ i ].font = font_480_2nd_normal;
	
			}
			else
			{
				for( int i = 0; i < _skin.customStyles.Length; ++i )
					if( _skin.customStyles[ i ].font ==  font_480_normal )
						_skin.customStyles[ i ].font = font_normal;
				    else 
					if( _skin.customStyles[ i ].font ==  font_480_small )
						_skin.customStyles[ i ].font = font_small;	
					else 
					if( _skin.customStyles[ i ].font ==  font_480_2nd_small )
						_skin.customStyles[ i ].font = font_2nd_small;
				    else 
					if( _skin.customStyles[ i ].font ==  font_480_2nd_normal )
						_skin.customStyles[ i ].font = font_2nd_normal;
			}
			
			// Only normal and small fonts get Chinese versions; the 2nd fonts and the
			// low-resolution fonts stay as they are.
			if( globals.s_chinese_version )
			{
				for( int i = 0; i < _skin.customStyles.Length; ++i )
				{
					if( _skin.customStyles[ i ].name.IndexOf( "666" ) != -1 )   
						continue;
					
					if( _skin.customStyles[ i ].font == font_normal )
					  _skin.customStyles[ i ].font = font_normal_chinese;
					else 
					if( _skin.customStyles[ i ].font ==  font_small ) 
						_skin.customStyles[ i ].font = font_small_chinese;	
			
				}
			}
		}
	}
	
	public virtual void Main () {
		
	}
}

/// <summary>
/// Serializable data for one shop entry: names, description, weapon slot and upgrade counters,
/// textures, price and lock state.
/// </summary>
[System.Serializable]
public class ShopData
{
	public ShopData ()  
	{
		// Without this, the unlock condition would default to whichever eEnemyType member is zero.
		locked_condition_enemy = eEnemyType.ET_NONE;
	}
	
	public string 	button_name;
	public string 	item_name;
	public string 	description;
	public int 		weapon_slot;
	public int 		weapon_update;
	public int 		max_update;
	public Texture	item_texture;
	public Texture	item_icon;
	public int 		price;
	
	// locked option
	public bool		locked = false;
	public bool     locked_new = false;
	public string 	locked_button_name;
	public string 	locked_description;
	
	/// <summary>
	/// An enemy type and a count that belong to the lock condition; ET_NONE is the default set by
	/// the constructor.
	/// </summary>
	public eEnemyType locked_condition_enemy;
	public int 		  locked_condition_cnt;
	
	public float    unlock_progress;
}

/// <summary>
/// Settings page shown by GUIPlayerSettings; the sub-pages return to SMT_MAIN.
/// </summary>
public enum eSettingsMenuType
{
	SMT_MAIN,
	SMT_CALIBRATION,
	SMT_BUTTON_LAYOUT
}
