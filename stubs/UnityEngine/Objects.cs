// Stand-in for the Unity engine's objects, components and transforms (not Unity's code): written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj, float t = 0) { Engine.destroys.Add(Tuple.Create(obj, Time.fixedTime + t)); }
		public static void DontDestroyOnLoad(Object target) { (target as GameObject ?? ((Component)target).gameObject).dontDestroy = true; }
		public static Object[] FindObjectsOfType(Type type) {
			Component[] found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool dontDestroy, inScene = true;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Matches whole names only; Unity also treats a name containing '/' as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			if (inScene) Engine.Send(component, "Awake");
			return component;
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public override string ToString() { return GetType().Name; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public override string ToString() { return GetType().Name + (enabled ? "" : " (off)"); }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke(string methodName, float time) { Engine.invokes.Add(Tuple.Create(this, methodName, Time.fixedTime + time)); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			// Scale plays no part here, while Unity's transforms also scale local positions by the
			// parent's scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public void Translate(float x, float y, float z) { position += TransformDirection(x, y, z); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
		public Vector3 TransformPoint(float x, float y, float z) { return position + rotation * new Vector3(x, y, z); }
		public void LookAt(Vector3 target) {
			Vector3 d = target - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			if (d.magnitude > 1e-6f) rotation = Quaternion.Euler(-(float)Math.Atan2(d.y, flat) / Mathf.Deg2Rad, (float)Math.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public override string ToString() { return "at " + position; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute { }
}
