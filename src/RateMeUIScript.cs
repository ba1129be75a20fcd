using UnityEngine;

/// <summary>
/// The rate-me popup of the level-complete screen; Levelcomplete reads its buttons through mee.
/// </summary>
public class RateMeUIScript : MonoBehaviour {
	public static RateMeUIScript mee;
	public GUITexture Btn_Ok;
	public GUITexture Btn_Close;

	void Awake () {
		mee = this;
	}
}
