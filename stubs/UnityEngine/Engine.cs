// Stand-in for the Unity engine's services (Time, Input, Screen, GUI, Debug, Resources,
// Application) and for its player loop (Player), which the host drives one frame a call.
// Not Unity: only the members that the game and the host call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Player
	{
		// The host's builder of each scene, by the scene's name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public const float step = 0.02f;
		public static bool quit;
		internal static string level;
		internal static AsyncOperation loading;
		internal static List<Action> nextFrame = new List<Action>();

		public static void Reset()
		{
			objects.Clear();
			nextFrame.Clear();
			level = null;
			quit = false;
			Application.loadedLevelName = "";
			Time.time = 0;
			Input.Clear();
		}

		// One frame: the level asked for, what was due this frame, Start, Update, OnGUI.
		public static void Frame()
		{
			if (level != null)
			{
				foreach (GameObject o in objects.ToArray())
					if (!o.kept)
						Object.Destroy(o);
				Application.loadedLevelName = level;
				level = null;
				scenes[Application.loadedLevelName]();
				loading.isDone = true;
			}
			List<Action> due = nextFrame;
			nextFrame = new List<Action>();
			due.ForEach(a => a());
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in Live())
				if (b.started)
					b.Call("Update");
			GUI.labels.Clear();
			foreach (MonoBehaviour b in Live())
				b.Call("OnGUI");
			Time.time += step;
			Input.Clear();
		}

		// The enabled scripts on active objects, each checked again as it comes.
		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b && !b.destroyed && b.enabled && o.activeInHierarchy)
						yield return b;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Player.step; } }
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	// The host sets the touch and key of one frame before running it.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool pressed, released;
		public static KeyCode key;

		internal static void Clear()
		{
			pressed = released = false;
			key = KeyCode.None;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && released;
		}

		public static bool GetKeyDown(KeyCode code)
		{
			return key == code;
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	// Labels drawn in the last frame's OnGUI, which the host shows.
	public static class GUI
	{
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text)
		{
			labels.Add(text);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Reads Resources/PATH.* beside the program.
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			foreach (string file in Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0])
				return new TextAsset { name = path, text = File.ReadAllText(file) };
			return null;
		}
	}

	public enum RuntimePlatform
	{
		Android,
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "racing");

		// The scene is replaced at the start of the next frame.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Player.level = name;
			return Player.loading = new AsyncOperation();
		}

		public static void Quit()
		{
			Player.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open: " + url);
		}
	}
}
