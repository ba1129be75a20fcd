/*
 * Shows a native Android message with a single button. Create builds a GameObject carrying this
 * component, fills in the text, and shows it at once.
 */
using UnityEngine;

public class MNAndroidMessage : MNPopup {


	public string ok;
	
	public static MNAndroidMessage Create(string title, string message) {
		return MNAndroidMessage.Create(title, message, "Ok");
	}

	public static MNAndroidMessage Create(string title, string message, string ok) {
		MNAndroidMessage a =  new GameObject ("AndroidPopUp").AddComponent<MNAndroidMessage> ();
		a.title = title;
		a.message = message;
		a.ok = ok;
		a.init ();	
		return a;
	}

	public void init() {
		MNAndroidNative.showMessage (title, message, ok);
	}



	/// <summary>
	/// The button index is ignored. Any callback reports YES, then destroys the popup's GameObject.
	/// </summary>
	public void onPopUpCallBack(string buttonIndex) {
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}
    
}
