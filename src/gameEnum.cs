/// <summary>
/// PlayerPrefs key names. Each key's text is its own name, so a literal such as "LevelsUnlocked"
/// reads the same key.
/// </summary>
public class gameEnum {
	/// <summary>
	/// As consts, these strings are compiled into every script that uses them, so changing one's
	/// text moves its value to a new PlayerPrefs key, and anything saved under the old text is no
	/// longer read by that name.
	/// </summary>
	public const string LevelsUnlocked = "LevelsUnlocked";
	/// <summary>
	/// Unlock keys run from Truck2UnLocked to Truck7UnLocked, six in all, each spelled with a
	/// capital U in UnLocked.
	/// </summary>
	public const string Truck2UnLocked = "Truck2UnLocked";
	public const string Truck3UnLocked = "Truck3UnLocked";
	public const string Truck4UnLocked = "Truck4UnLocked";
	public const string Truck5UnLocked = "Truck5UnLocked";
	public const string Truck6UnLocked = "Truck6UnLocked";
	public const string Truck7UnLocked = "Truck7UnLocked";
	public const string NoAds = "NoAds";
	public const string HelpText = "HelpText";
	public const string Score = "Score";
	/// <summary>
	/// Best times use two keys per level, for levels 1 to 12: a Min key here and the Sec key of the
	/// same number below, such as bestLevel3Min with bestLevel3Sec.
	/// </summary>
	public const string bestLevel1Min = "bestLevel1Min";
	public const string bestLevel2Min = "bestLevel2Min";
	public const string bestLevel3Min = "bestLevel3Min";
	public const string bestLevel4Min = "bestLevel4Min";
	public const string bestLevel5Min = "bestLevel5Min";
	public const string bestLevel6Min = "bestLevel6Min";
	public const string bestLevel7Min = "bestLevel7Min";
	public const string bestLevel8Min = "bestLevel8Min";
	public const string bestLevel9Min = "bestLevel9Min";
	public const string bestLevel10Min = "bestLevel10Min";
	public const string bestLevel11Min = "bestLevel11Min";
	public const string bestLevel12Min = "bestLevel12Min";
	/// <summary>
	/// Seconds keys, matched to the Min keys above by level number.
	/// </summary>
	public const string bestLevel1Sec = "bestLevel1Sec";
	public const string bestLevel2Sec = "bestLevel2Sec";
	public const string bestLevel3Sec = "bestLevel3Sec";
	public const string bestLevel4Sec = "bestLevel4Sec";
	public const string bestLevel5Sec = "bestLevel5Sec";
	public const string bestLevel6Sec = "bestLevel6Sec";
	public const string bestLevel7Sec = "bestLevel7Sec";
	public const string bestLevel8Sec = "bestLevel8Sec";
	public const string bestLevel9Sec = "bestLevel9Sec";
	public const string bestLevel10Sec = "bestLevel10Sec";
	public const string bestLevel11Sec = "bestLevel11Sec";
	public const string bestLevel12Sec = "bestLevel12Sec";
}
