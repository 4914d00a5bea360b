// Stand-in for the Unity engine's immediate-mode GUI (not Unity's code): each call records a control of this
// frame; the host reads the last frame's list and targets one control of the next frame by number or text.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public class GUIControl {
		public string kind, text;
		public object value;
		public Color color;
		public Rect rect;
		public override string ToString() {
			return kind + " \"" + text + "\"" + (value == null ? "" : " = " + value) + " " + color + " " + rect;
		}
	}

	public class GUILayoutOption { }

	public static class GUI {
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static Color color;
		public static Matrix4x4 matrix;
		public static List<GUIControl> last = new List<GUIControl>();
		static List<GUIControl> controls = new List<GUIControl>();
		static Vector2 origin;
		static Rect area;
		static Stack<Vector2> groups = new Stack<Vector2>();
		static string target, targetValue;
		public static bool targetTaken;

		// Targets one control of the next frame: by its number in the last frame's list, or by its text.
		public static void Target(string control, string value) { target = control; targetValue = value; targetTaken = false; }
		internal static void Reset() { last = new List<GUIControl>(); target = null; }
		internal static void Begin() {
			controls = new List<GUIControl>();
			origin = Vector2.zero;
			area = new Rect(0, 0, Screen.width, Screen.height);
			color = Color.white;
			groups.Clear();
		}
		internal static void End() { last = controls; target = null; }

		internal static T Record<T>(string kind, Rect r, string text, T value, bool targetable, bool layout = false) {
			bool hit = targetable && target != null && !targetTaken && (target == controls.Count.ToString() || target == (text ?? "").Trim());
			if (hit) {
				try {
					value = (T)Convert.ChangeType(targetValue ?? "true", typeof(T), CultureInfo.InvariantCulture);
					targetTaken = true;
				} catch (FormatException) { }
			}
			Rect at = layout ? area : new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height);
			controls.Add(new GUIControl { kind = kind, text = text, value = targetable ? (object)value : null, color = color, rect = at });
			return value;
		}
		static string Name(Texture t) { return t == null ? "" : t.name; }

		public static Rect Window(int id, Rect rect, WindowFunction func, string text) {
			Vector2 savedOrigin = origin;
			Rect savedArea = area;
			origin = Vector2.zero;
			Record("Window", rect, text, 0, false);
			origin = new Vector2(rect.x, rect.y);
			area = rect;
			func(id);
			origin = savedOrigin;
			area = savedArea;
			return rect;
		}
		public static void BeginGroup(Rect r) { groups.Push(origin); origin = new Vector2(origin.x + r.x, origin.y + r.y); }
		public static void EndGroup() { origin = groups.Pop(); }
		public static void Label(Rect r, string text) { Record("Label", r, text, 0, false); }
		public static void Label(Rect r, Texture image) { Record("Label", r, Name(image), 0, false); }
		public static void Box(Rect r, string text) { Record("Box", r, text, 0, false); }
		public static void DrawTexture(Rect r, Texture image) { Record("DrawTexture", r, Name(image), 0, false); }
		public static bool Button(Rect r, string text) { return Record("Button", r, text, false, true); }
		public static bool Button(Rect r, Texture image) { return Record("Button", r, Name(image), false, true); }
		public static bool Toggle(Rect r, bool value, string text) { return Record("Toggle", r, text, value, true); }
		/// <summary>
		/// The bounds are ignored, so a targeted value is not clamped to them as Unity would clamp
		/// it.
		/// </summary>
		public static float HorizontalSlider(Rect r, float value, float left, float right) { return Record("Slider", r, "", value, true); }
		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount) {
			return Record("SelectionGrid", r, string.Join("|", texts), selected, true);
		}
		public static string TextField(Rect r, string text, int maxLength) {
			string value = Record("TextField", r, text, text, true);
			return value.Length > maxLength ? value.Substring(0, maxLength) : value;
		}
		/// <summary>
		/// Does nothing here; Unity would let the window be dragged by this area.
		/// </summary>
		public static void DragWindow(Rect r) { }
	}

	public static class GUIUtility {
		/// <summary>
		/// Ignored here, so GUI.matrix stays as it is; Unity rotates it about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot) { }
	}

	public static class GUILayout {
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void Space(float pixels) { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 position, params GUILayoutOption[] options) { return position; }
		public static void EndScrollView() { }
		public static void Label(string text) { GUI.Record("Label", new Rect(), text, 0, false, true); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Record("Button", new Rect(), text, false, true, true); }
		public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Record("TextField", new Rect(), text, text, true, true); }
	}
}
