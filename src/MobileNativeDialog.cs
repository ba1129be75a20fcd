using System;

/// <summary>
/// A two-button native dialog: shows an MNWP8Dialog and hands its result on to OnComplete.
/// </summary>
public class MobileNativeDialog {

	public event Action<MNDialogResult> OnComplete = delegate {};

	public MobileNativeDialog(string title, string message) {
		MNWP8Dialog dialog = MNWP8Dialog.Create(title, message);
		dialog.OnComplete += OnDialogComplete;
	}

	private void OnDialogComplete(MNDialogResult result) {
		OnComplete(result);
	}
}
