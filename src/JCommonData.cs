/*
 * Wheel selector enum, where All is 1|2, and a car-state record.
 */
using UnityEngine;
public enum JWheelType{
	Front=1,
	Back=2,
	All=3
}

public struct JCarPoint {
	public Vector3 pos,vel;
	public Quaternion rot;
	public float accel,steer;
	public int gear;
}
