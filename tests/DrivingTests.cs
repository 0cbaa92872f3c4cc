/*
 * Drives vehicles through pad, axis and touch commands and reads the results off Truck1's wheel
 * colliders, the train's PlaneControl and position, and the camera's SmoothFollow. Fingers sets
 * Input.touches for exactly one frame, so multi-finger sequences replay in a fixed order. The
 * train tests start from LoadedTrain, and the others start from a level or from the level
 * selection screen.
 */
using UnityEngine;
using Xunit;
using static Play;

public class DrivingTests
{
	/// <summary>
	/// Judging by the locals in the first test, wheel0 and wheel1 are the front wheels and wheel2
	/// is a rear wheel.
	/// </summary>
	static WheelCollider Wheel (string vehicle, int index)
	{
		return Get<WheelCollider>(vehicle + "/wheel" + index);
	}

	static Touch Finger (int id, Vector2 position, TouchPhase phase)
	{
		return new Touch { fingerId = id, position = position, phase = phase };
	}

	// One frame with these fingers on the screen.
	static void Fingers (params Touch[] touches)
	{
		// Calling it with no touches sets an empty array, which the toggle test uses to lift every
		// finger.
		Input.touches = touches;
		Run("frames 1");
	}

	[Fact]
	public void PadsGiveTheWheelTorquesAndTheSteeringWheelTurnsTheFrontWheels ()
	{
		Level(1);
		// A known mass makes the expected brake torque exact: 1234 times 0.05 is 61.7.
		Find("Truck1").rigidbody.mass = 1234;
		WheelCollider rear = Wheel("Truck1", 2), front = Wheel("Truck1", 0);
		Run("hold gas 5");
		// Without four-wheel drive only the rear wheels are driven, and one frame without the pad
		// drops the torque back to 0.
		Assert.Equal(300, rear.motorTorque);
		Assert.Equal(0, front.motorTorque);
		Run("frames 1");
		Assert.Equal(0, rear.motorTorque);
		Run("hold brake 2");
		Assert.Equal(1234 * 0.05f, rear.brakeTorque);
		Assert.Equal(0, rear.motorTorque);
		Run("click gear", "hold gas 3");
		// After the gear button, gas drives at -300, and the brake left over from before is
		// released to 0.
		Assert.Equal(-300, rear.motorTorque);
		Assert.Equal(0, rear.brakeTorque);

		Run("axis Horizontal 1 10");
		Assert.True(front.steerAngle > 0);
		Assert.Equal(front.steerAngle, Wheel("Truck1", 1).steerAngle);
		// The steering disk's local yaw must equal the wheel's steer angle to three decimals.
		Assert.Equal(front.steerAngle, Find("Truck1/wheel0/disk").transform.localRotation.eulerAngles.y, 3);
		// After 40 frames without axis input the wheels must return to straight.
		Run("frames 40");
		Assert.Equal(0, front.steerAngle);
	}

	[Fact]
	public void TouchesDriveOnAndroid ()
	{
		Fresh("LevelSelection");
		Run("platform Android", "click 1", "press UIController OnButtonPlay", "touch gas");
		Assert.Equal(300, Wheel("Truck1", 2).motorTorque);
		Run("frames 1");
		Assert.Equal(0, Wheel("Truck1", 2).motorTorque);

		// A finger on the steering wheel turns it as it moves, and its own release, not another
		// finger's, sends it back.
		Vector2 gas = Find("gas").transform.position, p1 = new Vector2(20, 200), p2 = new Vector2(20, 240);
		Fingers(Finger(0, gas, TouchPhase.Began), Finger(1, p1, TouchPhase.Began));
		Fingers(Finger(0, gas, TouchPhase.Stationary), Finger(1, p2, TouchPhase.Moved));
		Assert.True(Get<CarController>("Truck1").steer > 0);
		Fingers(Finger(0, gas, TouchPhase.Ended), Finger(1, p2, TouchPhase.Stationary));
		// The array order is swapped here, so the steering must follow fingerId and not the
		// touch's position in the array.
		Fingers(Finger(1, p2, TouchPhase.Stationary), Finger(0, gas, TouchPhase.Began));
		Fingers(Finger(1, p2, TouchPhase.Ended), Finger(0, gas, TouchPhase.Stationary));
		for (int i = 0; i < 5; i++)
			Fingers(Finger(0, gas, TouchPhase.Stationary));
		// Five frames after finger 1 is released, the steering must be back at 0 even though
		// finger 0 is still down.
		Assert.Equal(0, Get<CarController>("Truck1").steer);
	}

	[Fact]
	public void EachTouchOnTheFlyButtonTogglesTheTrainOnce ()
	{
		LoadedTrain();
		PlaneControl train = Get<PlaneControl>("Train");
		Run("touch btnFly");
		Assert.True(train.isStart);
		// Lifted off the button, the finger still lets the next touch toggle it.
		Fingers(Finger(0, Find("btnFly").transform.position, TouchPhase.Began));
		// The finger ends at (-1000, -1000), far off the button, and the toggle it made on Began
		// must stand.
		Fingers(Finger(0, new Vector2(-1000, -1000), TouchPhase.Ended));
		Assert.True(train.isBreak);
		Fingers();
		Run("touch btnFly");
		Assert.True(train.isStart);
	}

	[Fact]
	public void CarControllerRules ()
	{
		// Gas wins over brake.
		Level(1);
		// With gas and brake set in the same frame, the test expects full drive torque and no
		// brake torque.
		CarController.apply_gas = CarController.apply_brakes = true;
		Run("frames 1");
		Assert.Equal(300, Wheel("Truck1", 2).motorTorque);
		Assert.Equal(0, Wheel("Truck1", 2).brakeTorque);

		// Four-wheel drive drives the front wheels too.
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		// The pref is set before the restart, and after the restart the front wheels must get the
		// full 300 as well.
		Run("press UIController OnButtonRestartLevel", "frames 2", "press UIController OnButtonPlay", "hold gas 3");
		Assert.Equal(300, Wheel("Truck1", 0).motorTorque);
		// Braking cuts the front wheels' torque too.
		Run("frames 1");
		CarController.apply_gas = true;
		Run("frames 1");
		CarController.apply_gas = false;
		CarController.apply_brakes = true;
		Run("frames 1");
		// Gas for one frame and then brake for one frame must leave the front wheels with no
		// torque.
		Assert.Equal(0, Wheel("Truck1", 0).motorTorque);

		// The steering wheel stops at 270 degrees: 270 / 18 is 15 for the wheels, and one step of
		// 8 degrees may pass it before the wheel is clamped again.
		Run("axis Horizontal 1 60");
		float steer = Wheel("Truck1", 0).steerAngle;
		// A second 60 frames of full input must leave the angle unchanged, so the clamp holds and
		// does not creep.
		Run("axis Horizontal 1 60");
		Assert.Equal(steer, Wheel("Truck1", 0).steerAngle);
		Assert.InRange(steer, 15f, 15f + 8f / 18f);
	}

	[Fact]
	public void TheTrainRunsBrakesTurnsAndFailsOnceOffTheTrack ()
	{
		LoadedTrain();
		Transform train = Find("Train").transform;
		Run("click btnFly", "wait 1");
		Assert.True(train.position.z > 5);
		Assert.True(Active("btnLeft"));
		// A second click brakes the train: within 2 seconds its speed is 0, and its z stays the
		// same for another second.
		Run("click btnFly", "wait 2");
		Assert.Equal(0, Get<PlaneControl>("Train").speed);
		float z = train.position.z;
		Run("wait 1");
		Assert.Equal(z, train.position.z);

		Run("click btnFly", "wait 0.5", "hold btnLeft 20");
		// The range brackets 356, which is a left turn of about 4 degrees that Wrap maps from -4.
		Assert.InRange(train.eulerAngles.y, 355.5f, 356.5f);
		Run("hold btnLeft 200", "wait 3");
		Assert.True(Active("failPanel"));
		// Holding the turn for 200 frames must show failPanel while the failure is counted only
		// once.
		Assert.Equal(1, Count("in Fail"));
	}

	[Fact]
	public void StoppedInTheStartZoneTheTrainHandsOverToTheJoystick ()
	{
		LoadedTrain();
		SmoothFollow follow = Get<SmoothFollow>("MainCamera");
		// The target is cleared first, so seeing Train as the target later proves that the
		// handover set it.
		follow.target = null;
		Run("move Train 0 1.5 75", "wait 2.5");
		Assert.True(Get<PlaneControl>("Train").isCheck);
		Assert.False(Active("forwardobj"));
		Assert.True(Active("Back") && Find("joystick").activeSelf);
		Assert.Same(Find("Train").transform, follow.target);
	}

	[Fact]
	public void TheTrainStopsAtTheStationAndTheLevelIsWon ()
	{
		LoadedTrain();
		Run("click btnFly", "wait 14");
		Assert.Equal(Find("stationStop").transform.position.ToString(), Find("Train").transform.position.ToString());
		Assert.False(Get<PlaneControl>("Train").enabled);
		Assert.True(Active("winPanel"));
		// Winning level one with the train must unlock level two.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Fact]
	public void TheCameraFollowsTheVehicleOfTruckNoAndDropsInTheTunnel ()
	{
		Level(1);
		SmoothFollow follow = Get<SmoothFollow>("MainCamera");
		Assert.Same(Find("Truck1").transform, follow.target);
		Run("frames 1");
		Assert.Equal(10, follow.transform.position.x, 3);
		Assert.Equal(-5, follow.transform.position.z, 3);

		Run("move Train 0 1.5 40", "frames 1");
		// At z 40 the test expects a camera height of 3, and at z 0 a height of 4.
		Assert.Equal(3, follow.height);
		Run("move Train 0 1.5 0", "frames 1");
		Assert.Equal(4, follow.height);
	}
}
