// Stand-in for the Unity engine (UnityEngine), which no registry serves: objects, components, the
// scene and its frame loop, with only what the game's scripts and the example call. Not Unity's
// code: written from how the scripts use it, so they run as one whole outside the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// Unity's null rule: a destroyed object compares equal to null.
		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static GameObject Instantiate(GameObject original)
		{
			return Instantiate(original, original.transform.position, original.transform.rotation);
		}

		// The clone's references into its own hierarchy point at the clone's parts.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			var clone = Copy(original, map);
			foreach (var pair in map)
				if (pair.Key is Component)
					for (var t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			clone.name = original.name + "(Clone)";
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// The clone gets no Awake or OnEnable here; this stub waits for the next Engine.Frame,
			// while Unity awakens an active clone inside Instantiate.
			return clone;
		}

		static GameObject Copy(GameObject g, Dictionary<object, object> map)
		{
			var c = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (var part in g.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(part.GetType(), true);
				c.components.Add(copy);
				map[part] = copy;
			}
			foreach (var child in g.transform.children)
				Copy(child.gameObject, map);
			return c;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v is Object && map.TryGetValue(v, out var mapped))
				return mapped;
			if (v is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			if (v is IList l)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l)
					n.Add(Remap(x, map));
				return n;
			}
			return v;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public bool activeSelf { get; internal set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			// Deactivating sends no OnDisable in this stub, unlike Unity.
			activeSelf = value;
			if (!was && activeInHierarchy && Engine.objects.Contains(this))
				Engine.Enable(this);
		}

		public T GetComponent<T>()
		{
			return (T)(object)components.FirstOrDefault(c => c is T);
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs here and it waits for the next Engine.Frame, unlike Unity, which calls
			// Awake at once on an active object.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName) { Send(methodName); }
		public void SendMessage(string methodName, object value) { Send(methodName, value); }

		void Send(string methodName, params object[] args)
		{
			bool received = false;
			foreach (var c in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(c, methodName, args);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			// localScale plays no part in the world position here, unlike Unity, where a parent's
			// scale also scales the child's position.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
			set { rotation = Quaternion.LookRotation(value); }
		}

		// Keeps the world position and rotation, as Unity does by default.
		public void SetParent(Transform p)
		{
			var pos = position;
			var rot = rotation;
			if (parent != null)
				parent.children.Remove(this);
			parent = p;
			if (p != null)
				p.children.Add(this);
			position = pos;
			rotation = rot;
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void Translate(Vector3 translation) { position += translation; }
	}

	/// <summary>
	/// The scene and the frame loop Unity runs; the example and the tests call it.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// A prefab is an object the scene doesn't hold.
		public static void Prefab(GameObject g)
		{
			objects.Remove(g);
			foreach (var child in g.transform.children)
				Prefab(child.gameObject);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		public static void Frame()
		{
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			foreach (var b in Live())
				if (!b.awoken)
					Wake(b);
			foreach (var b in Live())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in Live())
				if (b.started)
					Call(b, "FixedUpdate");
			foreach (var g in objects.Where(g => g.activeInHierarchy).ToList())
				g.GetComponent<Rigidbody>()?.Step(Time.deltaTime);
			foreach (var b in Live())
				if (b.started)
					Call(b, "Update");
			EndFrame();
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled)
				Call(b, "OnEnable");
		}

		internal static void Enable(GameObject g)
		{
			foreach (var b in Live().Where(b => b.gameObject == g || IsBelow(b.transform, g.transform)))
				Wake(b);
		}

		static bool IsBelow(Transform t, Transform root)
		{
			return t.parent != null && (t.parent == root || IsBelow(t.parent, root));
		}

		static void EndFrame()
		{
			while (doomed.Count > 0)
			{
				var o = doomed[0];
				doomed.RemoveAt(0);
				Remove(o);
			}
		}

		static void Remove(Object o)
		{
			if (o.destroyed)
				return;
			var g = o as GameObject;
			if (g != null)
				foreach (var t in g.transform.children.ToArray())
					Remove(t.gameObject);
			var parts = g != null ? g.components.ToArray() : new[] { (Component)o };
			foreach (var c in parts)
				if (c is MonoBehaviour b && b.awoken)
					Call(b, "OnDestroy");
			foreach (var c in parts)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			if (g != null)
			{
				objects.Remove(g);
				g.transform.parent?.children.Remove(g.transform);
			}
			o.destroyed = true;
		}

		// Quitting sends OnApplicationQuit, then destroys everything.
		public static void Quit()
		{
			foreach (var b in Live())
				Call(b, "OnApplicationQuit");
			doomed.AddRange(objects);
			EndFrame();
		}

		// The physics engine's contact between two objects, sent to both.
		public static void Contact(GameObject a, GameObject b)
		{
			bool trigger = a.GetComponent<Collider>()?.isTrigger == true || b.GetComponent<Collider>()?.isTrigger == true;
			Touch(a, b, trigger);
			Touch(b, a, trigger);
		}

		static void Touch(GameObject self, GameObject other, bool trigger)
		{
			var collider = other.GetComponent<Collider>();
			object contact = trigger ? (object)collider : new Collision { gameObject = other, collider = collider };
			foreach (var c in self.components.OfType<MonoBehaviour>().ToArray())
				Call(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", contact);
		}

		// Calls the most-derived method of that name, public or not; an exception is logged, as in Unity.
		internal static bool Call(object target, string name, params object[] args)
		{
			var key = (target.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = key.Item1; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}
}
