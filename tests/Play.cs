using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Each test starts from a fresh preferences file, the game's statics as at launch, and no scene;
// it then goes through the scenes of example/ as the player would.
public abstract class Play : IDisposable
{
	static readonly TextWriter console = Console.Out;
	static readonly (FieldInfo, object)[] statics = new[] { typeof(GameData), typeof(BeginScene) }
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Select(f => (f, f.GetValue(null))).ToArray();
	protected readonly string prefs = Path.GetTempFileName();
	protected readonly StringWriter output = new StringWriter();

	static Play()
	{
		Scenes.Register();
	}

	protected Play()
	{
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Restart();
		Console.SetOut(output);
	}

	// As a new run of the program: the game's statics as at launch, no objects, the saved
	// preferences read anew.
	protected static void Restart()
	{
		foreach (var (field, value) in statics)
			field.SetValue(null, value);
		Player.Reset();
		UnityEngine.Random.InitState(1);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected static void Launch(string scene = "BeginScene")
	{
		Player.Load(scene);
		Player.Step();
	}

	// A level of the game, its board dropped in and ready for taps.
	protected static Game Board(int level = 1)
	{
		GameData.Level = level;
		Launch("Game");
		return Ready();
	}

	// The board of the scene just loaded, once it has dropped in.
	protected static Game Ready()
	{
		Program.Wait(4.2f);
		return Object.FindObjectsOfType<Game>()[0];
	}

	protected static void Press(string name) => Program.Press(name);
	protected static void Wait(float seconds) => Program.Wait(seconds);
	protected static void Tap(int column, int row) => Player.Tap(64 * column + 32, 64 * row + 224);
	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected string Saved(string key) => Array.Find(File.ReadAllLines(prefs), l => l.StartsWith(key + "\t"))?.Split('\t')[1];

	protected static Animal Tile(int column, int row)
	{
		var game = Object.FindObjectsOfType<Game>()[0];
		return ((Animal[,])typeof(Game).GetField("animals", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game))[column, row];
	}

	// Colours the board, rows from the top; 6 is an empty cell.
	protected static void Paint(params string[] rows)
	{
		for (int r = 0; r < 10; r++)
			for (int c = 0; c < 10; c++)
			{
				var tile = Tile(c, 9 - r);
				tile.id = rows[r][c] - '0';
				tile.init();
			}
	}
}
