// Does the Unity host's part, on the engine stand-in of stubs/UnityEngine: loads the first scene,
// runs the frame loop, and reads taps and button presses from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	const string Commands = "commands: tap X Y (pixels, origin bottom-left) | press NAME | wait S | show";

	public static void Main()
	{
		Scenes.Register();
		Player.Load("BeginScene");
		Player.Step();
		for (string line; (line = Console.ReadLine()) != null; )
		{
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x = 0, y = 0;
			if (w.Length == 3 && w[0] == "tap" && float.TryParse(w[1], out x) && float.TryParse(w[2], out y))
				Player.Tap(x, y);
			else if (w.Length == 2 && w[0] == "press")
				Press(w[1]);
			else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out x))
				Wait(x);
			else if (w.Length == 1 && w[0] == "show")
				Show();
			else
				Console.WriteLine(Commands);
		}
	}

	// Clicks the button of that name that is active in the hierarchy, then runs one frame.
	public static void Press(string name)
	{
		var button = GameObject.Find(name)?.GetComponent<Button>();
		if (button == null || !button.enabled || !button.interactable)
		{
			Console.WriteLine("no button to press: " + name);
			return;
		}
		button.onClick.Invoke();
		Player.Step();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 30; i++)
			Player.Step();
	}

	// The scene's name, its sprites on a grid of 64-pixel cells, its texts and its shown images.
	public static void Show()
	{
		Console.WriteLine("scene: " + Player.Scene);
		var camera = Camera.allCameras.FirstOrDefault()?.transform.position ?? new Vector3();
		var grid = new char[18, 10];
		var nearest = new float[18, 10];
		foreach (var sprite in Object.FindObjectsOfType<SpriteRenderer>())
		{
			if (!sprite.enabled || sprite.sprite == null || sprite.sprite.texture == Scenes.Empty || sprite.color.a <= 0 || sprite.transform.localScale.x <= 0)
				continue;
			float px = (sprite.transform.position.x - camera.x) * 100 + 320;
			float py = (sprite.transform.position.y - camera.y) * 100 + 568;
			int c = (int)Math.Floor(px / 64), r = (int)Math.Floor(py / 64);
			float d = Math.Abs(px - c * 64 - 32) + Math.Abs(py - r * 64 - 32);
			if (c >= 0 && c < 10 && r >= 0 && r < 18 && (grid[r, c] == 0 || d < nearest[r, c]))
			{
				grid[r, c] = sprite.sprite.texture.name.Last();
				nearest[r, c] = d;
			}
		}
		for (int r = 17; r >= 0; r--)
			Console.WriteLine(string.Concat(Enumerable.Range(0, 10).Select(c => grid[r, c] == 0 ? '.' : grid[r, c])));
		foreach (var text in Object.FindObjectsOfType<Text>())
			Console.WriteLine(text.gameObject.name + ": " + text.text);
		Console.WriteLine("images: " + string.Join(" ", Object.FindObjectsOfType<Image>().Where(i => i.enabled).Select(i => i.gameObject.name)));
	}
}
