// Stand-in for the Unity engine's audio, animation, rendering, settings and application (not Unity's code):
// each keeps the state that src/ sets, and shows it in ToString; nothing is played or drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public class Material : Object {
		public Color color = Color.white;
		public override string ToString() { return name + " " + color; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public override string ToString() { return "AudioSource " + (isPlaying ? "playing " + clip : "stopped") + " volume " + volume; }
	}

	public static class AudioListener { public static float volume; }
	public enum AudioSpeakerMode { Mono, Stereo }
	public static class AudioSettings { public static AudioSpeakerMode speakerMode; }

	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name] {
			get {
				// An unknown name gets a new state here, where Unity gives null.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		/// <summary>
		/// Both only record the name; CrossFade does not blend over time as it does in Unity.
		/// </summary>
		public void Play(string name) { playing = name; }
		public void CrossFade(string name) { playing = name; }
		public override string ToString() { return "Animation " + (playing ?? "stopped"); }
	}

	public class Renderer : Behaviour {
		public override string ToString() { return "Renderer " + (enabled ? "on" : "off"); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main {
			get {
				GameObject g = Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		public override string ToString() { return "Camera field of view " + fieldOfView.ToString("0.0"); }
	}

	public class GUITexture : Behaviour {
		public Color color = Color.white;
		public Rect pixelInset;
		public override string ToString() { return "GUITexture " + (enabled ? "on " : "off ") + color; }
	}

	public class TextMesh : Component {
		public string text = string.Empty;
		public override string ToString() { return "TextMesh \"" + text + "\""; }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }
	public static class QualitySettings {
		public static QualityLevel currentLevel;
		public static float shadowDistance;
	}

	public static class Screen {
		/// <summary>
		/// Fixed here; Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool fullScreen, lockCursor, showCursor;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only prints the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, string> store = new Dictionary<string, string>();
		public static string GetString(string key, string defaultValue) { return store.ContainsKey(key) ? store[key] : defaultValue; }
	}

	static class Settings {
		internal static void Reset() {
			AudioListener.volume = 1;
			AudioSettings.speakerMode = AudioSpeakerMode.Stereo;
			QualitySettings.currentLevel = QualityLevel.Good;
			QualitySettings.shadowDistance = 100;
			Screen.fullScreen = Screen.lockCursor = false;
			Screen.showCursor = true;
			PlayerPrefs.store.Clear();
		}
	}
}
