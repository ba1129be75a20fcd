/*
 * Holds the title and message text for a popup as public component fields.
 */
using UnityEngine;

public class BaseWP8Popup : MonoBehaviour {

	public string title;
	public string message;

}
