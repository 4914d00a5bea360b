// Stand-in for the Unity engine's player loop, scene and level loading (not Unity's code): the host builds the
// levels and prefabs, then runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<int, KeyValuePair<string, Action>> levels = new Dictionary<int, KeyValuePair<string, Action>>();
		public static List<string> errors = new List<string>();
		internal static List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static object pendingLevel;
		static int frame;

		public static void Reset() {
			objects.Clear(); levels.Clear(); errors.Clear(); destroys.Clear(); invokes.Clear();
			pendingLevel = null;
			frame = 0;
			Time.fixedTime = 0;
			Settings.Reset();
			Input.Reset();
			GUI.Reset();
			PhotonNetwork.Reset();
		}

		// Takes a hierarchy out of the scene: a prefab is not found, sent no messages, and is cloned into the scene.
		public static GameObject Prefab(GameObject root) {
			foreach (GameObject g in Subtree(root)) { objects.Remove(g); g.inScene = false; }
			return root;
		}

		public static void Load(int level) {
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) Kill(g);
			Application.loadedLevel = level;
			Application.loadedLevelName = levels[level].Key;
			levels[level].Value();
		}

		public static void Frame() {
			// FixedUpdate runs exactly once per frame here, unlike Unity, where it runs as many
			// times as fixed steps fit into the elapsed time.
			Time.fixedTime = ++frame * 0.02f;
			PhotonNetwork.Dispatch();
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
			Broadcast("FixedUpdate");
			Physics.Contacts();
			Broadcast("Update");
			foreach (var due in invokes.Where(i => i.Item3 <= Time.fixedTime + 1e-4f).ToList()) {
				invokes.Remove(due);
				if (due.Item1) Send(due.Item1, due.Item2);
			}
			GUI.Begin();
			Broadcast("OnGUI");
			GUI.End();
			foreach (var due in destroys.Where(d => d.Item2 <= Time.fixedTime + 1e-4f).ToList()) { destroys.Remove(due); Kill(due.Item1); }
			if (pendingLevel != null) {
				object level = pendingLevel;
				pendingLevel = null;
				Load(level is int ? (int)level : levels.First(l => l.Value.Key == (string)level).Key);
			}
			Input.down.Clear();
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Broadcast(string message) {
			foreach (MonoBehaviour b in Behaviours()) if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
		}

		// Sends a message to every enabled behaviour of an active GameObject.
		internal static void SendToObject(GameObject g, string message, params object[] args) {
			if (g && g.activeInHierarchy) foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) if (b.enabled) Send(b, message, args);
		}

		// Calls a method by name, private ones included, if the component has it.
		internal static void Send(Component target, string message, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			int count = method.GetParameters().Length;
			try {
				method.Invoke(target, count == 0 ? null : args.Take(count).ToArray());
			} catch (TargetInvocationException e) {
				string error = e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + message + ": " + e.InnerException.Message;
				errors.Add(error);
				Console.Error.WriteLine(error);
			}
		}

		internal static IEnumerable<GameObject> Subtree(GameObject root) {
			return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));
		}

		static void Kill(Object o) {
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (GameObject part in Subtree(g).ToList()) {
					objects.Remove(part);
					part.destroyed = true;
					foreach (Component c in part.components) c.destroyed = true;
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			} else if (o is Component) {
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = Copy(source, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList()) {
				// Every field is copied here, private ones included, whereas Unity's Instantiate
				// copies only serialized fields.
				for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
				if (pair.Value is MonoBehaviour) ((MonoBehaviour)pair.Value).started = false;
			}
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			// Awake goes to every behaviour of the clone, including those on inactive objects,
			// which Unity would hold back until they are activated.
			foreach (GameObject g in Subtree(root).ToList()) foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, "Awake");
			return original is Component ? (Object)map[original] : root;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Map(object value, Dictionary<object, object> map) {
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(array.GetValue(i), map), i);
			return copy;
		}
	}
}
