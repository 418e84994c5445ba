using UnityEngine;

/// <summary>
/// The GUI is laid out on a 320x480 portrait screen; these map it to the real screen, scaled
/// uniformly and centred.
/// </summary>
public static class PlatformUtils
{
	// touch state
	public static bool  s_finger_locked = false;
	public static float s_double_tap_timer = 0.0f;

	public static Rect GuiRect(float x, float y, float w, float h)
	{
		float scale = Mathf.Min(Screen.width / 320.0f, Screen.height / 480.0f);
		return new Rect((Screen.width - 320.0f * scale) * 0.5f + x * scale,
		                (Screen.height - 480.0f * scale) * 0.5f + y * scale,
		                w * scale, h * scale);
	}

	public static Rect GuiRectNS(float x, float y, float w, float h)
	{
		Rect rc = GuiRect(x, y, w, h);
		return new Rect(rc.x, rc.y, w, h);
	}

	public static Rect GuiRectFull()
	{
		return new Rect(0, 0, Screen.width, Screen.height);
	}

	public static int GetScreenHeight()
	{
		return Screen.height;
	}

	public static bool IsLandscape()
	{
		return Screen.width > Screen.height;
	}

	public static bool IsGuiScaled()
	{
		return Screen.width != 320 || Screen.height != 480;
	}

	public static bool IsAndroid()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public static bool IsIPhoneOrIPad()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}

	// Only phones have a tilt sensor; elsewhere v is left as it is.
	public static bool GetAccelerationInput(ref Vector3 v)
	{
		if (!IsAndroid() && !IsIPhoneOrIPad())
			return false;
		v = Input.acceleration;
		return true;
	}

	// The touch that pressed a HUD button is kept from steering the plane.
	public static void LockFingerId()
	{
		s_finger_locked = true;
	}

	public static void ClearDoubleTapTimer()
	{
		s_double_tap_timer = 0.0f;
	}
}
