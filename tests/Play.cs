// Drives the example's scenes through its own commands, from a fresh start for each test.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static StringWriter output;

	static Play ()
	{
		Scenes.Register();
	}

	// PlayerPrefs and the scripts' statics as a new run has them.
	public static void Fresh (string scene)
	{
		Console.SetOut(output = new StringWriter());
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.WindowsEditor;
		CollisionDetectionBikeDes.spotIndex = CollisionDetectionBikeDes.parkedCount = 0;
		CollisionDetectionBikeUnload.spotIndex = CollisionDetectionBikeUnload.parkedCount = 0;
		ParkingInside.spotIndex = ParkingInside.parkedCount = 0;
		Run("load " + scene, "frames 1");
	}

	// GamePlay at the level, with the levels up to it unlocked, after the play button.
	public static void Level (int level, bool play = true)
	{
		Fresh("LevelSelection");
		PlayerPrefs.SetInt("LevelOpen", level);
		PlayerPrefs.SetInt("LevelNo", level);
		Run("load GamePlay", "frames 1");
		if (play)
			Run("press UIController OnButtonPlay");
	}

	// Level 1 with both trucks on the train, which then has the controls.
	public static void LoadedTrain ()
	{
		Level(1);
		Run("move Truck1 0 3 -7.5", "wait 1.5", "move Truck2 0 3 -2.5", "wait 1.5");
	}

	public static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	public static GameObject Find (string name) { return Commands.Find(name); }
	public static T Get<T> (string name) where T : class { return Find(name).GetComponent<T>(); }
	public static bool Active (string name) { return Find(name).activeInHierarchy; }

	// How many times the scripts printed the line, counting the repeats the output folds.
	public static int Count (string line)
	{
		int count = 0;
		foreach (string printed in output.ToString().Split('\n'))
		{
			if (printed == line)
				count++;
			else if (printed.EndsWith(" more times: " + line + ")"))
				count += int.Parse(printed.Trim().Substring(1).Split(' ')[0]);
		}
		return count;
	}
}
