/*
 * Plays level one and level two through scripted commands and checks the delivery rules through
 * the game state. The rules are that trucks parked on the train hand control to the train, two
 * trucks unloaded win level two, the van serves its spots in turn, the gate button opens and
 * closes the gate, and the arrow and marker follow the spot that pod names. Each test reads
 * results only through active flags, transforms, components and PlayerPrefs values.
 */
using UnityEngine;
using Xunit;
using static Play;

public class DeliveryTests
{
	[Fact]
	public void BothTrucksParkedOnTheTrainHandTheControlsToTheTrain ()
	{
		Level(1);
		Run("move Truck1 0 3 -7.5", "wait 1.5");
		// Once the first truck is parked, the test expects TruckNo to become 2, spot one to be
		// hidden, that truck to be kinematic and the camera to follow Truck2.
		Assert.Equal(2, PlayerPrefs.GetInt("TruckNo"));
		Assert.False(Active("spot1"));
		Assert.True(Active("spot2"));
		Assert.True(Find("Truck1").rigidbody.isKinematic);
		Assert.Same(Find("Truck2").transform, Get<SmoothFollow>("MainCamera").target);

		// With the second truck parked, TruckNo drops to 0 and the camera follows Train, so the
		// test treats 0 as the train's turn.
		Run("move Truck2 0 3 -2.5", "wait 1.5");
		Assert.True(Active("truckOnTrain1") && Active("truckOnTrain2"));
		Assert.False(Active("Truck1") || Active("Truck2"));
		Assert.Equal(0, PlayerPrefs.GetInt("TruckNo"));
		Assert.Same(Find("Train").transform, Get<SmoothFollow>("MainCamera").target);
		Assert.True(Active("trainControls"));
		Assert.False(Active("controls"));
		Assert.True(Get<PlaneControl>("Train").enabled);
	}

	[Fact]
	public void TwoTrucksUnloadedFromTheTrainWinLevelTwo ()
	{
		// A truck parked before leaving for the main menu does not count when the level starts again.
		Level(2);
		Run("move Truck2 20 1 300", "wait 1.5", "press UIController OnButtonMainMenu", "frames 1");
		Run("load GamePlay", "frames 1", "press UIController OnButtonPlay");
		// With TruckNo at 1 and winPanel still hidden after this park, the earlier park has not
		// been counted.
		Run("move Truck2 20 1 300", "wait 1.5");
		Assert.Equal(1, PlayerPrefs.GetInt("TruckNo"));
		Assert.True(Active("unload2"));
		Assert.False(Active("winPanel"));
		Run("move Truck1 20 1 310", "wait 1.5");
		// Positions are compared as text, because Vector3.ToString rounds to two decimals and so
		// absorbs float noise below 0.005.
		Assert.Equal(Find("level2/unload2/resetPos").transform.position.ToString(), Find("Truck1").transform.position.ToString());
		Assert.True(Active("winPanel"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Fact]
	public void TheVanDeliversToEachSpotInTurnThenWins ()
	{
		Level(1);
		Run("move Van 50 1 21", "wait 2");
		// The van is dropped at z 21 but must end at z 20, so the test expects it to be snapped
		// onto the spot.
		Assert.Equal(new Vector3(50, 1, 20).ToString(), Find("Van").transform.position.ToString());
		Assert.True(Active("icecreamBoy"));
		Assert.False(Active("controls"));
		// Five seconds after arriving, the first delivery is done: pod is 1, the next spot shows,
		// and the van is no longer kinematic.
		Run("wait 3");
		Assert.Equal(1, PlayerPrefs.GetInt("pod"));
		Assert.True(Active("vanSpot2"));
		Assert.True(Active("controls"));
		Assert.False(Find("Van").rigidbody.isKinematic);

		Run("move Van 50 1 31", "wait 6");
		// The second delivery must not win at 6 seconds but must win by 7, which bounds its timing
		// on both sides.
		Assert.False(Active("winPanel"));
		Run("wait 1");
		Assert.True(Active("winPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("pod"));
	}

	[Fact]
	public void TheGateButtonOpensThenClosesTheGate ()
	{
		Level(1);
		Run("press gate OnBtnGate");
		Assert.False(Active("btnGate"));
		Run("wait 3");
		// The range brackets 280, which is a tilt of -80 degrees after the stub's Wrap adds 360 to
		// a negative angle.
		Assert.InRange(Find("gate").transform.localRotation.eulerAngles.x, 279f, 281f);
		Assert.True(Active("btnGate"));
		Run("press gate OnBtnGate", "wait 3");
		// The gate's forward vector has a y of 0 to two decimals, so the gate is level again.
		Assert.Equal(0, Find("gate").transform.forward.y, 2);
	}

	[Fact]
	public void TheArrowPointsAtTheTargetThatPodNames ()
	{
		Level(1);
		// With pod set to 1, the test expects the arrow to point at parkings1/spot2.
		PlayerPrefs.SetInt("pod", 1);
		Run("frames 1");
		Transform arrow = Find("arrow").transform;
		Vector3 toTarget = (Find("parkings1/spot2").transform.position - arrow.position).normalized;
		// Both vectors have unit length, so a difference under 0.001 means they point the same
		// way.
		Assert.InRange((toTarget - arrow.forward).magnitude, 0, 0.001f);

		// The marker blinks to green.
		Run("wait 0.8");
		// The default struct equality compares the floats exactly, so each channel is written as a
		// byte over 255f, the same float division the Color32 conversion performs.
		Assert.Equal(new Color(47 / 255f, 197 / 255f, 12 / 255f, 1), Find("marker").renderer.material.color);
	}
}
