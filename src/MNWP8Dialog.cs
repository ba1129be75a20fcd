/*
 * Builds a two-button dialog component with a title and message. The OK callback reports YES and
 * the cancel callback reports NO, and each one destroys the GameObject.
 */
using UnityEngine;

public class MNWP8Dialog : MNPopup {


	public static MNWP8Dialog Create(string title, string message) {
		MNWP8Dialog a = new GameObject ("WP8Dialog").AddComponent<MNWP8Dialog> ();
		a.title = title;
		a.message = message;
		a.init ();
		return a;
	}


	public void init() {
	}
	
	
	public void OnOkDel() {
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}

	
	public void OnCancelDel() {
		OnComplete(MNDialogResult.NO);
		Destroy(gameObject);
	}
	
}
