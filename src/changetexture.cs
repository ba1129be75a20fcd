/*
 * A static park flag shared by scripts; false until something sets it.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
	public static bool park;
}
