// Stand-in for the Unity engine's input (not Unity's code): the host presses keys for one frame and holds keys,
// buttons, mouse buttons and axes at a value until it releases them.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { B, F, R, Tab, Space, Escape }

	public static class Input {
		internal static HashSet<string> down = new HashSet<string>();
		static Dictionary<string, float> held = new Dictionary<string, float>();

		public static void Press(string key) { down.Add(key.ToLower()); }
		public static void Hold(string name, float value) { held[name.ToLower()] = value; }
		public static void Release(string name) { held.Remove(name.ToLower()); }
		internal static void Reset() { down.Clear(); held.Clear(); }

		public static bool GetKeyDown(string name) { return down.Contains(name.ToLower()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetKey(KeyCode key) { return GetKeyDown(key) || GetButton(key.ToString()); }
		public static bool GetButton(string name) { return GetAxis(name) != 0; }
		public static bool GetMouseButton(int button) { return GetButton("mouse" + button); }
		public static float GetAxis(string name) { float value; return held.TryGetValue(name.ToLower(), out value) ? value : 0; }
	}
}
