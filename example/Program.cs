// The example start: plays the engine's other part for the game's scripts. It builds the scenes
// (Scenes.cs), reads one command a line and turns it into frames and a player's input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		// Scenes must be registered before any Load; an unknown name only prints a message.
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "LevelSelection");
		Engine.Flush();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Echoes commands read from a file or pipe, so each appears above its results.
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Commands.Run(line);
		}
	}
}

public static class Commands
{
	/// <summary>
	/// Their second word names an object; Do looks it up first and drops the command if none
	/// matches.
	/// </summary>
	static readonly string[] objectCommands = { "click", "hold", "touch", "move", "press", "show" };
	static readonly string[] prefs = { "LevelOpen", "LevelNo", "TruckNo", "pod", "Cash", "redtruckstatus", "choice", "fourwheeldrive", "steering", "y", "unLockedLevel" };
	/// <summary>
	/// True from a Hold until the next frame runs: a new Hold or Touch then runs one frame first,
	/// or mouseHeld would turn true again before Input.NextFrame saw it false, and both the release
	/// and the new press would be lost.
	/// </summary>
	static bool released;

	public static void Run (string line)
	{
		// A null separator splits on any whitespace; a blank line gives no words and does nothing.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (w.Length > 0)
				Do(w);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// A missing word or an unparsable number lands here; other exceptions are not caught.
			Console.WriteLine("bad arguments: " + line);
		}
		Engine.Flush();
	}

	static void Do (string[] w)
	{
		GameObject target = null;
		if (objectCommands.Contains(w[0]) && (target = Find(w[1])) == null)
			return;
		switch (w[0])
		{
			case "load": Engine.Load(w[1]); break;
			case "frames": Frames(int.Parse(w[1])); break;
			// "wait 1.5" runs 1.5 / 0.02 = 75 frames; at timeScale 0 they still run, but no game
			// time passes.
			case "wait": Frames((int)Math.Round(Number(w[1]) / Engine.frameTime)); break;
			case "click": Hold(target, 1); Frames(1); break;
			case "hold": Hold(target, int.Parse(w[2])); break;
			case "touch": Touch(target); break;
			case "key": Key(w[1]); break;
			case "axis": Axis(w[1], Number(w[2]), int.Parse(w[3])); break;
			case "move": target.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
			case "press": Press(target, w[2]); break;
			case "platform":
				RuntimePlatform platform;
				// A number is accepted too: "platform 11" selects Android.
				if (Enum.TryParse(w[1], out platform)) Application.platform = platform;
				else Console.WriteLine("unknown platform: " + w[1]);
				break;
			case "show": Show(target, w.Length > 2 ? w[2] : null); break;
			case "state": State(); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
	}

	static float Number (string text)
	{
		// InvariantCulture: "0.5" parses the same under any locale.
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}

	// An object by name, the active one first; "Truck1/wheel2" names a child.
	public static GameObject Find (string name)
	{
		// "Truck1/wheel2" gives "Truck1" and "wheel2"; everything after the first slash goes to
		// Transform.Find whole.
		string[] path = name.Split(new[] { '/' }, 2);
		GameObject found = null;
		// A later match replaces the kept one only if it is active in the hierarchy and the kept
		// one is not; otherwise the earliest match wins.
		foreach (GameObject go in Engine.objects)
			if (go.name == path[0] && (found == null || go.activeInHierarchy && !found.activeInHierarchy))
				found = go;
		if (found != null && path.Length > 1)
		{
			Transform child = found.transform.Find(path[1]);
			found = child == null ? null : child.gameObject;
		}
		if (found == null)
			Console.WriteLine("no object named " + name);
		return found;
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
			released = false;
		}
	}

	// Click cameras sit at x = y = 0, so an object's world x and y are its screen point.
	static Vector2 ScreenPoint (GameObject target)
	{
		return target.transform.position;
	}

	// The release is seen in the next frame that runs, so what the held frames did can be shown.
	static void Hold (GameObject target, int frames)
	{
		if (released)
			Frames(1);
		Input.mousePosition = ScreenPoint(target);
		Input.mouseHeld = true;
		Frames(frames);
		Input.mouseHeld = false;
		released = true;
	}

	// As on a device, the mouse follows the finger.
	static void Touch (GameObject target)
	{
		if (released)
			Frames(1);
		// Frame one sees phase Began with the mouse down, and frame two sees phase Ended with it
		// up; after that touchCount is 0.
		Input.touches = new[] { new UnityEngine.Touch { position = ScreenPoint(target), phase = TouchPhase.Began } };
		Input.mousePosition = ScreenPoint(target);
		Input.mouseHeld = true;
		Frames(1);
		Input.touches[0].phase = TouchPhase.Ended;
		Input.mouseHeld = false;
		Frames(1);
		Input.touches = new UnityEngine.Touch[0];
	}

	static void Key (string name)
	{
		KeyCode key;
		if (!Enum.TryParse(name, out key))
		{
			Console.WriteLine("unknown key: " + name);
			return;
		}
		// GetKeyDown is true in the first frame and GetKeyUp in the second.
		Input.keysHeld.Add(key);
		Frames(1);
		Input.keysHeld.Remove(key);
		Frames(1);
	}

	static void Axis (string name, float value, int frames)
	{
		Input.axes[name] = value;
		Frames(frames);
		Input.axes[name] = 0;
	}

	// Calls a public method of a script on the object, as a UI button's onClick does.
	static void Press (GameObject target, string method)
	{
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		{
			// Only a parameterless overload matches, and only the first script that has one is
			// called.
			MethodInfo info = script.GetType().GetMethod(method, Type.EmptyTypes);
			if (info != null && info.IsPublic)
			{
				try
				{
					info.Invoke(script, null);
				}
				catch (TargetInvocationException e)
				{
					// The method's exception is printed, not thrown on.
					Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
				return;
			}
		}
		Console.WriteLine("no script on " + target.name + " has " + method);
	}

	static void Show (GameObject target, string script)
	{
		Engine.Flush();
		Console.WriteLine(target.name + ": active " + target.activeInHierarchy + " (self " + target.activeSelf + "), position "
			+ target.transform.position + ", rotation " + target.transform.eulerAngles);
		if (script == null)
			return;
		Component component = target.GetComponent(script);
		if (component == null)
		{
			Console.WriteLine("no " + script + " on " + target.name);
			return;
		}
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			Console.WriteLine("  " + field.Name + " = " + Format(field.GetValue(field.IsStatic ? null : component)));
	}

	static string Format (object value)
	{
		if (value is Array)
			return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Format)) + "]";
		// A UnityEngine.Object that converts to false, as a destroyed one does, prints as null.
		return value == null || value is UnityEngine.Object && !(UnityEngine.Object)value ? "null" : value.ToString();
	}

	static void State ()
	{
		Engine.Flush();
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", "
			+ string.Join(", ", prefs.Select(key => key + " " + PlayerPrefs.GetInt(key))));
	}
}
