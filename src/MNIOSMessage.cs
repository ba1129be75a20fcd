/*
 * Shows a native iOS message with one button. Create makes a GameObject with this component, sets
 * its text and shows it immediately.
 */
using UnityEngine;

public class MNIOSMessage : MNPopup {

	public string ok;
	
	public static MNIOSMessage Create(string title, string message) {
		return MNIOSMessage.Create(title, message, "Ok");
	}

	public static MNIOSMessage Create(string title, string message, string ok) {
		MNIOSMessage a =  new GameObject ("IOSPopUp").AddComponent<MNIOSMessage> ();
		a.title = title;
		a.message = message;
		a.ok = ok;
		a.init ();	
		return a;
	}

	public void init() {
		MNIOSNative.showMessage (title, message, ok);
	}
	
	/// <summary>
	/// Whatever buttonIndex arrives, this reports YES and removes the GameObject.
	/// </summary>
	public void onPopUpCallBack(string buttonIndex) {
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}
    
}
