// Stand-in for FairyGUI.UIConfig: the UI library's global settings.
using UnityEngine;

namespace FairyGUI
{
	public static class UIConfig
	{
		public static string defaultFont = string.Empty;
		public static Color modalLayerColor = new Color(0f, 0f, 0f, 0.4f);
		public static int touchScrollSensitivity = 20;
		public static AudioClip buttonSound;
	}
}
