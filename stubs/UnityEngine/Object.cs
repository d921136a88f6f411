// Stand-in of the Unity engine, not Unity: objects, components and scripts, with only the members
// that the game's scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// Copies the object and its components; references to the original's own object or
		// components are pointed at the copies.
		public static Object Instantiate(Object original)
		{
			var go = (GameObject)original;
			var clone = (GameObject)go.MemberwiseClone();
			clone.name = go.name + "(Clone)";
			var copies = new Dictionary<object, object> { [go] = clone };
			// Only the object's own components are copied, not its child objects, unlike Unity,
			// which copies the whole hierarchy under the original.
			clone.components = go.components.Select(c => (Component)(copies[c] = c.MemberwiseClone())).ToList();
			foreach (var c in clone.components)
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is object v && copies.TryGetValue(v, out var copy))
							f.SetValue(c, copy);
			clone.transform = clone.GetComponent<Transform>();
			clone.transform.parent = null;
			Player.objects.Add(clone);
			foreach (var c in clone.components)
				c.Created();
			return clone;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			Player.timers.Add(new Player.Timer(Player.now + t, null, null, obj));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Player.kept.Add((GameObject)target);
		}

		public static T[] FindObjectsOfType<T>()
		{
			return Player.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			c.Created();
			return c;
		}

		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.components.OfType<T>().ToArray();
		}

		internal virtual void Created()
		{
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Awake, Start, Update and invoked methods are found by name, private ones on base classes too.
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Player.timers.Add(new Player.Timer(Player.now + time, this, methodName, null));
		}

		public void CancelInvoke()
		{
			Player.timers.RemoveAll(t => t.owner == this);
		}

		public void CancelInvoke(string methodName)
		{
			Player.timers.RemoveAll(t => t.owner == this && t.method == methodName);
		}

		internal override void Created()
		{
			started = false;
			// Awake runs as soon as the component is added, even when its object is inactive,
			// unlike Unity, which waits until the object first becomes active.
			Call("Awake");
		}

		internal void Call(string name)
		{
			if (!methods.TryGetValue((GetType(), name), out var m))
			{
				for (var t = GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(GetType(), name)] = m;
			}
			try
			{
				m?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				// A script's exception goes on to the caller with its own stack trace and stops
				// the frame, unlike Unity, which logs it and carries on.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
