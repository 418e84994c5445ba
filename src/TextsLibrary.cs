/*
 * Maps English GUI texts to their Chinese translations. GUIMy passes texts through LocalizeText
 * when the Chinese build flag is set.
 */
using System.Collections.Generic;

/// <summary>
/// Translations of the GUI texts for the Chinese build, keyed by the English text.
/// </summary>
public class TextsLibrary
{
	/// <summary>
	/// Keys must match the drawn English text exactly, including a trailing colon or question mark,
	/// so "Exit to menu" and "Exit to menu?" are separate entries.
	/// </summary>
	private static Dictionary<string, string> s_texts = new Dictionary<string, string>
	{
		{ "Loading...", "载入中..." },
		{ "Retry", "重试" },
		{ "Exit to menu", "退出到菜单" },
		{ "Exit to menu?", "退出到菜单？" },
		{ "Yes", "是" },
		{ "No", "否" },
		{ "Pause", "暂停" },
		{ "Resume", "继续游戏" },
		{ "Settings", "设置" },
		{ "Back", "返回" },
		{ "Done", "完成" },
		{ "Continue", "继续" },
		{ "Select plane", "选择飞机" },
		{ "Tap to start", "点击开始" },
		{ "Control", "操作" },
		{ "Touch", "触摸" },
		{ "Relative Touch", "相对触摸" },
		{ "Tilt", "倾斜" },
		{ "Joypad", "手柄" },
		{ "Calibrate Tilt", "校准倾斜" },
		{ "Tilt sensitivity", "倾斜灵敏度" },
		{ "Touch sensitivity", "触摸灵敏度" },
		{ "Hold Your Device at Desired Playing Angle", "请将设备保持在您想要的游戏角度" },
		{ "Buttons Layout", "按钮布局" },
		{ "Music volume", "音乐音量" },
		{ "Effects volume", "音效音量" },
		{ "Mission Completed", "任务完成" },
		{ "Score:", "得分：" },
		{ "Kill Percentage:", "击落率：" },
		{ "Continue on higher difficulty", "以更高难度继续" },
		{ "Return to Main Menu", "返回主菜单" }
	};

	public static string LocalizeText(string _text)
	{
		string translated;
		// A text with no entry is returned unchanged, so an untranslated label still shows in
		// English.
		return s_texts.TryGetValue(_text, out translated) ? translated : _text;
	}
}
