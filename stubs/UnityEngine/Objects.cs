// Stand-in for the Unity engine's object model: Object (with Unity's fake null), GameObject,
// Component, Transform, Behaviour and MonoBehaviour. Plain C# objects that Host.cs drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, while Unity adds the object's type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Host.destroys.Add((obj, Time.time + t)); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			// Unity calls Awake on an active clone's scripts inside Instantiate, but here the
			// copy's components wait for the host's next frame to be awoken.
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		public void SetActiveRecursively(bool value)
		{
			active = value;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// Unity's serializer gives every public field of a serializable class (a GUIStyle, say)
			// an instance.
			foreach (FieldInfo f in type.GetFields())
				if (f.GetValue(c) == null && f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			components.Add(c);
			Host.components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public Component[] GetComponentsInChildren(Type type) { return transform.GetComponentsInChildren(type); }

		/// <summary>Finds an active object by name, or by a path such as "root/child".</summary>
		public static GameObject Find(string path)
		{
			int cut = path.IndexOf('/');
			string first = cut < 0 ? path : path.Substring(0, cut);
			foreach (GameObject g in Host.objects.ToList())
			{
				if (g.name != first || !g.activeInHierarchy) continue;
				Transform t = cut < 0 ? g.transform : g.transform.Find(path.Substring(cut + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		/// <summary>Calls the method on every component that has it; an IEnumerator it returns is
		/// started as a coroutine. Returns whether any component had it.</summary>
		public bool SendMessage(string method, object value = null)
		{
			bool found = false;
			foreach (Component c in components.ToList())
			{
				MethodInfo m = Host.Method(c.GetType(), method);
				if (m == null) continue;
				found = true;
				ParameterInfo[] p = m.GetParameters();
				object[] args = p.Length == 0 ? new object[0] : new[] { Convert.ChangeType(value, p[0].ParameterType) };
				if (Host.Call(c, method, args) is IEnumerator e && c is MonoBehaviour b) b.StartCoroutine(e);
			}
			// Having no receiver only returns false here, while Unity by default logs an error.
			return found;
		}

		internal GameObject Copy(Transform parent)
		{
			var g = new GameObject(name) { active = active };
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.rotation = transform.rotation;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component k = c.Clone();
				k.gameObject = g;
				k.awoken = k.started = false;
				g.components.Add(k);
				Host.components.Add(k);
			}
			foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = gameObject.components.Where(type.IsInstanceOfType).ToList();
			foreach (Transform child in transform.children) found.AddRange(child.GetComponentsInChildren(type));
			return found.ToArray();
		}

		// Unity 4's shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// A shallow copy: the clone's fields still point at the original's objects and components.
		/// Unity's Instantiate instead remaps references inside the copied hierarchy to the new
		/// copies.
		/// </summary>
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public enum Space { World, Self }

	/// <summary>Children follow their parent's position only; rotation and scale are kept per object.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		internal Vector3 localPosition;
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keep = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keep;
			}
		}

		/// <summary>Finds a child, active or not, by name or by a path such as "a/b".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}

		public void Rotate(Vector3 euler) { rotation = Quaternion.Euler(rotation.eulerAngles + euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		/// <summary>
		/// relativeTo is ignored and the angles are just added to the Euler angles, while Unity
		/// composes the rotation in world or local space.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z)); }
		/// <summary>
		/// Adds axis times angle to the Euler angles. This matches Unity's turn about the axis only
		/// for a unit axis along one coordinate.
		/// </summary>
		public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal int wakeFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }
		public bool IsInvoking(string methodName) { return Host.invokes.Exists(i => i.owner == this && i.method == methodName); }

		/// <summary>Runs the routine to its first yield at once.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Host.Resume(c);
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
