// Stand-in for the publisher's ad and cross-promotion service (gameConfigs, GameConfigs2015).
// It shows nothing: it prints the ad or page it would open.
using UnityEngine;

public class gameConfigs : MonoBehaviour {

	public const string MENU_page = "MENU_page";
	public const string INGAME_page = "INGAME_page";
	public const string LEVELFAIL_page = "LEVELFAIL_page";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

	/// <summary>PlayerPrefs key the no-ads purchase sets to "true".</summary>
	public const string NoAdsDone = "NoAdsDone";

	public static gameConfigs mee;

	void Awake() {
		mee = this;
	}

	void OnDestroy() {
		if (mee == this) {
			mee = null;
		}
	}

	/// <summary>Prints the ad it would show on the page, and nothing once ads are removed.</summary>
	public void runActions(string page) {
		if (PlayerPrefs.GetString(NoAdsDone) == "true") {
			return;
		}
		Debug.Log("[Ads] would show the ad for page " + page);
	}
}

public static class GameConfigs2015 {

	public static void moreGames() {
		Debug.Log("[Ads] would open the more games page");
	}

	public static void shareNew() {
		Debug.Log("[Ads] would open the share dialog");
	}
}
