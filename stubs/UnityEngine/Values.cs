// Stand-in for the Unity engine's value types (not Unity's code): written from what src/ calls.
using System;

namespace UnityEngine {
	/// <summary>
	/// Vector, rotation, colour and rectangle types with math, random and time helpers, computed
	/// through System.Math in single precision, with rotations held as quaternions composed by the
	/// product operator.
	/// </summary>
	public struct Vector2 {
		public float x, y;
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, whereas Unity throws for an index
		/// outside 0 to 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		static Quaternion Axis(Vector3 axis, float degrees) {
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		// Unity's order: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		}
		public Vector3 eulerAngles {
			get {
				float sx = Mathf.Clamp(2 * (w * x - y * z), -1, 1);
				return new Vector3(Deg((float)Math.Asin(sx)), Deg((float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Deg((float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}
		static float Deg(float radians) { return Mathf.Repeat(radians / Mathf.Deg2Rad, 360); }
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				double angle = Math.Acos(dot), s = Math.Sin(angle);
				wa = (float)(Math.Sin((1 - t) * angle) / s); wb = (float)(Math.Sin(t * angle) / s);
			}
			Quaternion r = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = (float)Math.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return n > 1e-6f ? new Quaternion(r.x / n, r.y / n, r.z / n, r.w / n) : identity;
		}
		public static Quaternion FromToRotation(Vector3 from, Vector3 to) {
			from = from.normalized; to = to.normalized;
			Vector3 axis = Vector3.Cross(from, to);
			float dot = Mathf.Clamp(Vector3.Dot(from, to), -1, 1);
			if (axis.magnitude < 1e-6f) return dot > 0 ? identity : Axis(Math.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : new Vector3(0, 1, 0), 180);
			return Axis(axis.normalized, (float)Math.Acos(dot) / Mathf.Deg2Rad);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		/// <summary>
		/// Gives a name such as "red" when the RGB values exactly match one of the five constants,
		/// else "RGB(r, g, b)", adding alpha only when it is not 1; Unity prints an RGBA tuple of
		/// four numbers instead.
		/// </summary>
		public override string ToString() {
			string[] names = { "red", "green", "blue", "yellow", "white" };
			Color[] colors = { red, green, blue, yellow, white };
			string name = string.Format("RGB({0}, {1}, {2})", r, g, b);
			for (int i = 0; i < names.Length; i++)
				if (colors[i].r == r && colors[i].g == g && colors[i].b == b) name = names[i];
			return a == 1 ? name : name + " alpha " + a;
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format("({0}, {1}, {2}x{3})", x, y, width, height); }
	}

	/// <summary>
	/// Empty in this stub, whereas Unity's matrix has sixteen elements and methods.
	/// </summary>
	public struct Matrix4x4 { }

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float PingPong(float t, float length) { t = Repeat(t, length * 2); return length - Math.Abs(t - length); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random {
		internal static System.Random source = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Time {
		/// <summary>
		/// Always 0.02 seconds in this stub, whereas Unity reports the real duration of the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedTime { get; internal set; }
	}
}
