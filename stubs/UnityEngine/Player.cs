// Stand-in of the Unity engine, not Unity: the frame loop that Unity's player runs, with its scenes,
// its assets for Resources.Load, and a tap on the screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		internal record Timer(double due, MonoBehaviour owner, string method, Object target);

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static string pending;
		// Game time in seconds; timers fall due within a millionth of a second, against rounding.
		internal static double now;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static string Scene { get; private set; }

		// Takes an object out of the scene, to be a prefab that Instantiate copies.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			return go;
		}

		// Destroys every object but those kept by DontDestroyOnLoad and builds the scene.
		public static void Load(string scene)
		{
			foreach (var o in objects.Where(o => !kept.Contains(o)).ToList())
				Remove(o);
			Scene = scene;
			Scenes[scene]();
		}

		// One frame of 1/30 s: pending Starts, Updates, due Invokes, due Destroys, then a pending load.
		public static void Step()
		{
			Time.deltaTime = Time.timeScale / 30f;
			now += Time.deltaTime;
			foreach (var mb in Scripts())
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					mb.Call("Start");
				}
			foreach (var mb in Scripts())
				if (mb.started && Live(mb))
					mb.Call("Update");
			Timer due;
			while ((due = Due(false)) != null)
			{
				timers.Remove(due);
				due.owner.Call(due.method);
			}
			while ((due = Due(true)) != null)
			{
				timers.Remove(due);
				Remove(due.target);
			}
			if (pending != null)
			{
				var scene = pending;
				pending = null;
				Load(scene);
			}
		}

		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
			Step();
			Input.down = false;
		}

		// Back to a new start: no objects, timers or pending load, and the preferences read anew.
		public static void Reset()
		{
			kept.Clear();
			foreach (var o in objects.ToList())
				Remove(o);
			timers.Clear();
			pending = null;
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.Android;
			PlayerPrefs.prefs = null;
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static Timer Due(bool destroy)
		{
			return timers.Where(t => t.due <= now + 1e-6 && (t.target != null) == destroy).MinBy(t => t.due);
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		internal static void Remove(Object obj)
		{
			if (obj is Component c)
				c.gameObject.components.Remove(c);
			else
				foreach (var o in objects.Where(o => Within(o.transform, (GameObject)obj)).ToList())
				{
					objects.Remove(o);
					o.destroyed = true;
					o.components.ForEach(k => k.destroyed = true);
				}
			obj.destroyed = true;
			timers.RemoveAll(t => t.owner != null && t.owner.destroyed);
		}

		static bool Within(Transform t, GameObject go)
		{
			return t != null && (t.gameObject == go || Within(t.parent, go));
		}
	}
}
