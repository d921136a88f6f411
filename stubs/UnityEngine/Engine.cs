// Stand-in of the Unity engine, not Unity: time, input, camera, resources, application, log,
// sign-in and saved preferences, with only the members that the game, the start and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Input
	{
		internal static bool down;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}
	}

	// Maps a 640x1136 screen, 100 pixels a unit, centred on the camera's position.
	public class Camera : Behaviour
	{
		public static Camera[] allCameras => Object.FindObjectsOfType<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - 320) / 100 + c.x, (p.y - 568) / 100 + c.y, p.z + c.z);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Player.Assets.GetValueOrDefault(path);
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum SystemLanguage { English }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage => SystemLanguage.English;

		// The scene is built after the current frame's scripts have run.
		public static void LoadLevel(string name)
		{
			Player.pending = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// There is no sign-in service here: signing in is always refused.
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("leaderboard: would show (no sign-in service here)");
		}
	}

	public class LocalUser
	{
		public string userName = string.Empty;

		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}
	}

	// Kept in a text file, one "key<TAB>value" a line: the path in PLAYERPREFS, else PlayerPrefs.txt.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> prefs;
		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
		static Dictionary<string, string> Prefs => prefs ??= File.Exists(Path)
			? File.ReadAllLines(Path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Prefs.GetValueOrDefault(key), out var i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void DeleteKey(string key) => Prefs.Remove(key);
		public static void Save() => File.WriteAllLines(Path, Prefs.Select(p => p.Key + "\t" + p.Value));
	}
}
