// The start: does the host's part for the game's scripts (the engine's player and its two
// scenes), starts "GameMenu" and reads typed commands from standard input until its end or
// Application.Quit: click NAME, key escape, wait SECONDS, show.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Begin();
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Begin()
	{
		Scenes.Register();
		Application.LoadLevelAsync("GameMenu");
		Player.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		float seconds;
		if (words[0] == "click" && words.Length == 2)
		{
			if (!Click(words[1]))
			{
				Console.WriteLine("no active object " + words[1]);
			}
		}
		else if (line.Trim() == "key escape")
		{
			Input.key = KeyCode.Escape;
			Player.Frame();
		}
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Wait(seconds);
		}
		else if (words[0] == "show")
		{
			Show();
		}
		else if (words[0] != "")
		{
			Console.WriteLine("commands: click NAME, key escape, wait SECONDS, show");
		}
	}

	// A touch pressed and released at the centre of the active object NAME, then the frames of
	// the buttons' 0.1 s delay.
	public static bool Click(string name)
	{
		GameObject o = GameObject.Find(name);
		if (!o)
		{
			return false;
		}
		Input.mousePosition = o.transform.position;
		Input.pressed = true;
		Player.Frame();
		Input.released = true;
		Player.Frame();
		Wait(0.2f);
		return true;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Player.step) && !Player.quit; i++)
		{
			Player.Frame();
		}
	}

	// The screen: each active object with its text and texture, then the labels.
	public static void Show()
	{
		foreach (GameObject o in Player.objects)
		{
			if (o.activeInHierarchy)
			{
				TextMesh text = o.GetComponent<TextMesh>();
				Renderer art = o.renderer;
				Console.WriteLine(o.name + (text ? " \"" + text.text + "\"" : "")
					+ (art && art.material.mainTexture ? " [" + art.material.mainTexture.name + "]" : ""));
			}
		}
		foreach (string label in GUI.labels)
		{
			Console.WriteLine("label: " + label);
		}
	}
}
