/*
 * Drives the GamePlay scene through the Play helpers and checks level setup, the mission panel and
 * play button, both ways to fail, pause, restart, advancing and unlocking. Each test begins with
 * Level, which clears PlayerPrefs and the parking counters before loading, so the tests depend on
 * that reset and on running one at a time.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	/// <summary>
	/// Each row gives the level, the train's z, the TruckNo pref, Truck1's position and which
	/// parkingsN object is active, where 0 means none of the three.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 1, 10, 1, 0, 1)]
	[InlineData(2, 300, 2, 0, 3, 292.5f, 0)]
	[InlineData(3, 300, 1, 10, 1, 300, 2)]
	[InlineData(4, 0, 3, 0, 3, -7.5f, 0)]
	[InlineData(5, 0, 1, 10, 1, 0, 3)]
	public void EachLevelSetsUpItsVehiclesAndMission (int level, float trainZ, int truckNo, float x, float y, float z, int parkings)
	{
		// Play is held back so the mission panel can be seen before the play button.
		Level(level, false);
		Assert.Equal(trainZ, Find("Train").transform.position.z);
		Assert.Equal(truckNo, PlayerPrefs.GetInt("TruckNo"));
		// Compares the formatted text of the two vectors rather than their exact floats.
		Assert.Equal(new Vector3(x, y, z).ToString(), Find("Truck1").transform.position.ToString());
		for (int i = 1; i <= 5; i++)
			Assert.Equal(i == level, Active("level" + i));
		for (int i = 1; i <= 3; i++)
			Assert.Equal(i == parkings, Active("parkings" + i));

		Run("wait 1");
		GamePlayUIController ui = Get<GamePlayUIController>("UIController");
		Assert.NotEmpty(ui.missionText.text);
		// xUnit takes the expected prefix first, so this asserts that mission1 begins with the
		// text shown so far.
		Assert.StartsWith(ui.missionText.text, ui.mission1);
		Assert.True(Active("missionPanel"));
		Assert.False(Active("controls"));

		// The play button clears the text and hands control to truck TruckNo by enabling its
		// Rotation and making its rigidbody non-kinematic.
		Run("press UIController OnButtonPlay");
		Assert.Empty(ui.missionText.text);
		Assert.True(Active("controls"));
		Assert.False(Active("trainControls"));
		GameObject truck = Find("Truck" + truckNo);
		Assert.True(truck.GetComponent<Rotation>().enabled);
		Assert.False(truck.rigidbody.isKinematic);
	}

	[Fact]
	public void TheStoneFailsTheLevel ()
	{
		Level(1);
		// Two frames after the move, the collision has paused the game at timeScale 0.
		Run("move Truck1 30 1 50", "frames 2");
		Assert.True(Active("failPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Active("controls"));
	}

	[Fact]
	public void TheLevelClockFailsTheLevelOnceWhenItRunsOut ()
	{
		Level(1, false);
		TimeController clock = Get<TimeController>("LevelController");
		// A two-second clock is started before play, and the three-second wait shows it does not
		// expire until the play button: at 1.5s it has not run out, and by 2.5s it has.
		clock.levelTime = 2;
		clock.Starter();
		Run("wait 3");
		Assert.False(Active("failPanel"));
		Run("press UIController OnButtonPlay", "wait 1.5");
		Assert.False(TimeController.isTimeOver);
		Run("wait 1");
		Assert.True(TimeController.isTimeOver);
		Assert.True(Active("failPanel"));
		Run("wait 2");
		// Count includes repeats the output folds, so this asserts that Fail was printed once
		// although the clock kept running.
		Assert.Equal(1, Count("in Fail"));
	}

	[Fact]
	public void PauseResumeRestartAndNextLevel ()
	{
		Level(1);
		Run("click pause", "frames 1");
		Assert.True(Active("pausePanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(TimeController.isGamePaused);
		Run("press UIController OnButtonResumeLevel", "frames 1");
		Assert.False(Active("pausePanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("controls"));
		// Escape also opens the pause panel.
		Run("key Escape");
		Assert.True(Active("pausePanel"));
		Run("press UIController OnButtonResumeLevel");

		GameObject before = Find("Train");
		// Restart reloads the scene, so Train is a new object and the parked count and TruckNo are
		// back at their starting values.
		Run("move Truck1 0 3 -7.5", "wait 1.5", "press UIController OnButtonRestartLevel", "frames 2");
		Assert.NotSame(before, Find("Train"));
		Assert.Equal(0, CollisionDetectionBikeDes.parkedCount);
		Assert.Equal(1, PlayerPrefs.GetInt("TruckNo"));

		Get<GamePlayController>("LevelController").Win();
		Run("press UIController OnButtonNextLevel", "frames 1");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Active("level2"));
		Assert.False(GamePlayUIController.isTime);
		Assert.False(Active("winPanel"));
		Assert.Equal(1, Time.timeScale);

		// Level 5 is the last one, so Next goes back to LevelSelection.
		Level(5);
		Get<GamePlayController>("LevelController").Win();
		Run("press UIController OnButtonNextLevel", "frames 1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Run("load GamePlay", "frames 1", "press UIController OnButtonMainMenu", "frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WinUnlocksTheNextLevelOnlyFromTheHighestUnlocked ()
	{
		Level(1);
		// Setting LevelOpen above the current level and then restarting shows that a win on level
		// 1 leaves the higher unlock at 3.
		PlayerPrefs.SetInt("LevelOpen", 3);
		Run("press UIController OnButtonRestartLevel", "frames 2");
		Get<GamePlayController>("LevelController").Win();
		Assert.True(Active("winPanel"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelOpen"));
	}
}
