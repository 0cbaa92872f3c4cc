// Stand-in for the Unity engine's player loop and its static services (Time, Application, Input,
// PlayerPrefs, Debug, Resources, Screen, GUI). Not the engine: a host program builds the scenes,
// registers them with Engine.AddScene, sets Input and calls Engine.Frame for each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> sceneBuilders = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		internal static int frameCount;
		internal static double clock, levelStart;
		static readonly Dictionary<string, int> repeats = new Dictionary<string, int>();
		static readonly List<string> printed = new List<string>();

		public const float frameTime = 0.02f;

		public static void AddScene (string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		internal static string SceneName (int index) { return sceneNames[index]; }

		// Throws the loaded scene away and builds the named one afresh.
		public static void Load (string name)
		{
			pendingLevel = null;
			int index = sceneNames.IndexOf(name);
			if (index < 0)
			{
				Print("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			objects.Clear();
			scripts.Clear();
			coroutines.Clear();
			Physics.contacts.Clear();
			Application.loadedLevel = index;
			levelStart = clock;
			sceneBuilders[index]();
		}

		public static void Frame ()
		{
			frameCount++;
			// Every frame lasts 0.02 s times timeScale, unlike Unity, where deltaTime measures the
			// real frame.
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			Input.NextFrame();
			Pass("Start", false);
			Pass("Update", true);
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.steppedFrame < frameCount && clock + 1e-6 >= c.resumeAt)
					Step(c);
			coroutines.RemoveAll(c => c.done);
			Pass("LateUpdate", true);
			// Physics runs after LateUpdate here; in Unity the physics step comes before Update.
			Physics.Step();
			Pass("OnGUI", true);
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		// Start goes once to each enabled script on an active object before its first Update.
		static void Pass (string message, bool started)
		{
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (!script.enabled || !script.gameObject.activeInHierarchy || script.started != started)
					continue;
				script.started = true;
				Send(script, message);
			}
		}

		internal static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method;
		}

		// Calls a message method if the script has it; an exception is printed and play goes on.
		public static bool Send (MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo method = Method(script.GetType(), name);
			if (method == null)
				return false;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + script.GetType().Name + "." + name + ")");
			}
			return true;
		}

		internal static void Step (Coroutine c)
		{
			c.steppedFrame = frameCount;
			bool more = false;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Print(e.GetType().Name + ": " + e.Message + " (in a coroutine of " + c.owner.GetType().Name + ")");
			}
			if (!more)
			{
				c.done = true;
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : clock + wait.seconds;
		}

		internal static void StopCoroutinesOfInactive ()
		{
			foreach (Coroutine c in coroutines)
				if (!c.owner.gameObject.activeInHierarchy)
					c.done = true;
		}

		// Prints a line the first time it comes until the next Flush, which counts the repeats.
		public static void Print (string line)
		{
			int count;
			if (repeats.TryGetValue(line, out count))
			{
				repeats[line] = count + 1;
				return;
			}
			repeats[line] = 0;
			printed.Add(line);
			Console.WriteLine(line);
		}

		public static void Flush ()
		{
			foreach (string line in printed)
				if (repeats[line] > 0)
					Console.WriteLine("  (" + repeats[line] + " more times: " + line + ")");
			repeats.Clear();
			printed.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.clock; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.clock - Engine.levelStart); } }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.SceneName(loadedLevel); } }

		// The load takes place at the end of the frame.
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }
		public static void LoadLevel (int index) { Engine.pendingLevel = Engine.SceneName(index); }
	}

	/// <summary>
	/// Only Return and Escape exist here, unlike Unity's KeyCode, which has every key, so other
	/// names fail the key command.
	/// </summary>
	public enum KeyCode { Return = 13, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	// The host sets mousePosition, mouseHeld, touches, keysHeld, axes and acceleration between frames.
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool mouseHeld;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool held, down, up;
		static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		internal static void NextFrame ()
		{
			down = mouseHeld && !held;
			up = !mouseHeld && held;
			held = mouseHeld;
			keysDown.Clear();
			keysUp.Clear();
			foreach (KeyCode key in keysHeld) if (!keysBefore.Contains(key)) keysDown.Add(key);
			foreach (KeyCode key in keysBefore) if (!keysHeld.Contains(key)) keysUp.Add(key);
			keysBefore.Clear();
			keysBefore.UnionWith(keysHeld);
		}

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		/// <summary>
		/// Only button 0 is tracked; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }

		public static float GetAxis (string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 x 480, unlike Unity's real resolution, so Utils.getX and getY return their
		/// argument unchanged.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Resources
	{
		// Reads the width and height of a PNG in the Resources folder beside the program.
		public static Object Load (string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			// Only a Texture2D from a PNG is loaded, and any other type gives null, unlike Unity,
			// which loads any asset type under Resources.
			if (systemTypeInstance != typeof(Texture2D) || !File.Exists(file))
				return null;
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(file))
				stream.ReadExactly(header, 0, 24);
			return new Texture2D { name = path, width = BigEndian(header, 16), height = BigEndian(header, 20) };
		}

		static int BigEndian (byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	// There is no renderer: GUI draws nothing.
	public static class GUI
	{
		public static Color color;
		public static int depth;
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { }
	}
}
