/*
 * Adds keyboard and joypad focus to immediate-mode GUI buttons. Each OnGUI pass calls BeginKeys,
 * then Button for every focusable button in a fixed order, then EndKeys. Button gives each call
 * the next index and highlights the one matching the focus, and EndKeys moves the focus with the
 * arrow keys and clamps it to the buttons counted. The static helpers translate texts when the
 * Chinese build flag is set.
 */
using UnityEngine;

/// <summary>
/// Keyboard and joypad focus for GUI buttons. The buttons drawn between BeginKeys and EndKeys are
/// counted; the focused one is drawn highlighted and is pressed by Return or joystick button 0.
/// </summary>
[System.Serializable]
public class GUIMy : MonoBehaviour
{
	/// <summary>
	/// Index of the focused button among those drawn in one pass; it starts on the first.
	/// </summary>
	private int  m_focus_ix = 0;
	private int  m_button_ix = 0;
	private bool m_horizontal = false;

	public virtual void SetHorizontal(bool _horizontal)
	{
		m_horizontal = _horizontal;
	}

	public virtual void InitFocus(int _ix)
	{
		m_focus_ix = _ix;
	}

	public virtual void BeginKeys()
	{
		m_button_ix = 0;
	}

	public virtual void EndKeys()
	{
		// The arrows act after the buttons are drawn, so the new focus shows on the next pass.
		// With three buttons and focus on the last, Down gives 3, which the clamp brings back to
		// 2; with no buttons counted the focus falls to 0.
		if (GetKeyDown(m_horizontal ? KeyCode.LeftArrow : KeyCode.UpArrow))
			--m_focus_ix;
		else if (GetKeyDown(m_horizontal ? KeyCode.RightArrow : KeyCode.DownArrow))
			++m_focus_ix;
		// Kept within the buttons counted since BeginKeys.
		m_focus_ix = Mathf.Max(0, Mathf.Min(m_focus_ix, m_button_ix - 1));
	}

	public virtual bool Button(Rect _rc, string _text, string _style = "button")
	{
		bool focused = (m_button_ix++ == m_focus_ix);
		Color old_col = GUI.color;
		if (focused)
			GUI.color = new Color(2, 2, 2, old_col.a);
		bool pressed = ButtonStatic(_rc, _text, _style);
		GUI.color = old_col;
		// Return or joypad button 0 presses only the focused button, while ButtonAccept fires on
		// them whatever the focus.
		return pressed || (focused && (GetKeyDown(KeyCode.Return) || Input.GetKeyDown("joystick button 0")));
	}

	public virtual bool ButtonAccept(Rect _rc, string _text, string _style = "button")
	{
		return ButtonStatic(_rc, _text, _style) || GetKeyDown(KeyCode.Return) || Input.GetKeyDown("joystick button 0");
	}

	public virtual bool ButtonCancel(Rect _rc, string _text, string _style = "button")
	{
		return ButtonStatic(_rc, _text, _style) || GetCancelKeyDown();
	}

	public virtual bool GetKeyDown(KeyCode _key)
	{
		return Input.GetKeyDown(_key);
	}

	public virtual bool GetCancelKeyDown()
	{
		return Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown("joystick button 1");
	}

	public static void Label(Rect _rc, string _text)
	{
		GUI.Label(_rc, Localize(_text));
	}

	public static void Label(Rect _rc, string _text, GUIStyle _style)
	{
		GUI.Label(_rc, Localize(_text), _style);
	}

	public static bool ButtonStatic(Rect _rc, string _text, GUIStyle _style)
	{
		return GUI.Button(_rc, Localize(_text), _style);
	}

	private static string Localize(string _text)
	{
		return globals.s_chinese_version ? TextsLibrary.LocalizeText(_text) : _text;
	}
}
