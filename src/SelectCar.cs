/*
 * A static click count any script can read or change; it starts at zero.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {
	public static int clickCount;
}
