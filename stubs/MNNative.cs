// Stand-in for the native popup calls of the Mobile Native Popups plugin (MNAndroidNative, MNIOSNative).
// They only print the popup; the host answers later with SendMessage("onPopUpCallBack", "0") to the popup's object.
using UnityEngine;

public static class MNAndroidNative {

	public static void showMessage(string title, string message, string ok) {
		Debug.Log("[Android popup] title: " + title + " | message: " + message + " | button: " + ok);
	}
}

public static class MNIOSNative {

	public static void showMessage(string title, string message, string ok) {
		Debug.Log("[iOS popup] title: " + title + " | message: " + message + " | button: " + ok);
	}
}
