/*
 * Creates a one-button message component. Its callback reports YES and destroys the component's
 * GameObject.
 */
using UnityEngine;

public class MNWP8Message : MNPopup {

	
	public static MNWP8Message Create(string title, string message) {
		MNWP8Message a =  new GameObject ("WP8Message").AddComponent<MNWP8Message> ();
		a.title = title;
		a.message = message;
		a.init ();	
		return a;
	}


	public void init() {
	}
	
	public void  onPopUpCallBack() {
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}
    
}
