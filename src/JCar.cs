using UnityEngine;

/// <summary>
/// One wheel of a JCar: its collider and whether it is a front or a back wheel.
/// </summary>
[System.Serializable]
public class WheelData {
	public WheelCollider col;
	public JWheelType type;
}

/// <summary>
/// Base of the player's vehicle: its wheels, which of them are driven, and the gearbox. Gear 0 is
/// reverse and gears 1 and up are forward; the car starts in gear 1.
/// </summary>
public class JCar : MonoBehaviour {

	public WheelData[] wheels;
	public JWheelType wheelDrive = JWheelType.Back;
	/// <summary>
	/// Ratio of each gear: the reverse gear's is negative, so the same motor input turns the
	/// wheels the other way.
	/// </summary>
	public float[] gears = { -4f, 4f, 2.5f, 1.7f, 1.2f, 1f };
	public float maxSteer = 30f;
	public int CurrentGear = 1;

	/// <summary>
	/// The driven wheels' mean rpm through the current gear.
	/// </summary>
	public float MotorRPM {
		get {
			float rpm = 0;
			int driven = 0;
			foreach (WheelData w in wheels) {
				if ((w.type & wheelDrive) != 0) {
					rpm += w.col.rpm;
					driven++;
				}
			}
			return driven == 0 ? 0 : rpm / driven * gears[CurrentGear];
		}
	}

	protected void StartBase() {
		CurrentGear = 1;
	}

	public void ShiftUp() {
		if (CurrentGear < gears.Length - 1) {
			CurrentGear++;
		}
	}

	public void ShiftDown() {
		if (CurrentGear > 0) {
			CurrentGear--;
		}
	}

	/// <summary>
	/// Steers the front wheels and puts the motor through the current gear on the driven wheels.
	/// </summary>
	public void HandleMotor(float steer, float motor) {
		foreach (WheelData w in wheels) {
			if (w.type == JWheelType.Front) {
				w.col.steerAngle = steer * maxSteer;
			}
			if ((w.type & wheelDrive) != 0) {
				w.col.motorTorque = motor * gears[CurrentGear];
			}
		}
	}
}
