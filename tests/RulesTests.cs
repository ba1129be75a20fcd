/*
 * Checks JCar's drive, gear and motor-sign rules and guiControl's button sizing on objects built
 * in code rather than in a scene. The constructor calls Engine.Reset so each test starts clean.
 * The assembly-wide attribute turns off parallel runs because the engine, Screen and PlayerPrefs
 * are shared statics.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The rules JCar and guiControl carry: driven wheels, gear bounds and signs, scaled button size.
/// </summary>
public class RulesTests
{
	public RulesTests()
	{
		Engine.Reset();
	}

	static JCar MakeCar(JWheelType drive)
	{
		// Four wheel colliders are built: 0 and 1 at the front, 2 and 3 at the back. The gears
		// keep the component's defaults.
		JCar car = new GameObject("car").AddComponent<JCar>();
		car.wheelDrive = drive;
		car.wheels = new WheelData[4];
		for (int i = 0; i < 4; i++) {
			car.wheels[i] = new WheelData();
			car.wheels[i].col = new GameObject("wheel" + i).AddComponent<WheelCollider>();
			car.wheels[i].type = i < 2 ? JWheelType.Front : JWheelType.Back;
		}
		return car;
	}

	[Theory]
	[InlineData(JWheelType.Front, true, false)]
	[InlineData(JWheelType.Back, false, true)]
	[InlineData(JWheelType.All, true, true)]
	public void HandleMotorDrivesTheWheelsOfWheelDriveAndSteersTheFront(JWheelType drive, bool front, bool back)
	{
		JCar car = MakeCar(drive);
		car.HandleMotor(0.5f, 2);
		for (int i = 0; i < 4; i++) {
			bool driven = i < 2 ? front : back;
			Assert.Equal(driven, car.wheels[i].col.motorTorque != 0);
			Assert.Equal(i < 2, car.wheels[i].col.steerAngle != 0);
		}
	}

	[Fact]
	public void GearsStayWithinReverseAndTheTopGear()
	{
		JCar car = MakeCar(JWheelType.Back);
		// A new car starts in gear 1. Gear 0 is reverse, and shifting stops at 0 and at the last
		// gear.
		Assert.Equal(1, car.CurrentGear);
		car.ShiftDown();
		car.ShiftDown();
		Assert.Equal(0, car.CurrentGear);
		for (int i = 0; i < car.gears.Length + 2; i++) {
			car.ShiftUp();
		}
		Assert.Equal(car.gears.Length - 1, car.CurrentGear);
	}

	[Fact]
	public void ReverseGearTurnsTheMotorAndTheRpmTheOtherWay()
	{
		JCar car = MakeCar(JWheelType.All);
		foreach (WheelData w in car.wheels) {
			// Positive wheel rpm gives a positive MotorRPM in a forward gear; in reverse both
			// signs flip.
			w.col.rpm = 100;
		}
		car.HandleMotor(0, 3);
		Assert.True(car.wheels[0].col.motorTorque > 0);
		Assert.True(car.MotorRPM > 0);
		car.ShiftDown();
		car.HandleMotor(0, 3);
		Assert.True(car.wheels[0].col.motorTorque < 0);
		Assert.True(car.MotorRPM < 0);
	}

	[Fact]
	public void ButtonSizeScalesWithTheScreenInItsOwnProportions()
	{
		Screen.SetResolution(1920, 1080, true);
		guiControl.buttoncalculations(128, 64, 1280, 480);
		// Both divisors are measured against Screen.width. 1920 / 10 = 192 is 128 scaled by
		// 1920/1280, and 1920 / 20 = 96 is half of that, so the height keeps the 128 by 64 shape
		// instead of following 1080/480.
		Assert.Equal(192, Screen.width / guiControl.widthDivisor, 3);
		Assert.Equal(96, Screen.width / guiControl.heightDivisor, 3);
	}
}
