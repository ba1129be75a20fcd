using System;
using Example;
using UnityEngine;
using Xunit;

/// <summary>
/// The levelcomplete scene after finishing LEVELn: the rate-me popup, the panel and its results, the buttons.
/// </summary>
public class LevelCompleteTests
{
	// What a finished level leaves behind; RateMeShow 1 (rated) unless a test sets it.
	static Host Ready(int level, float seconds)
	{
		Host host = new Host();
		JControlledCar.currentlevel = level;
		selectlevel.CurrentLevelNew = level;
		JControlledCar.timeseconds = seconds;
		// The display time comes from the seconds: 100 gives 1 minute and 40 seconds, shown as
		// "01:40". The best-time tests change only these two fields for a second run.
		newsmoothfollow.displayMinutes = (int)seconds / 60;
		newsmoothfollow.displaySeconds = (int)seconds % 60;
		PlayerPrefs.SetInt("RateMeShow", 1);
		return host;
	}

	/// <summary>
	/// The default 0.1 s is enough for the panel to be active and the score, unlocks and best time
	/// to be written, as the tests that assert right after Finish rely on.
	/// </summary>
	static Host Finish(int level, float seconds, string script = "wait 0.1")
	{
		Host host = Ready(level, seconds);
		host.Load("levelcomplete");
		host.RunScript(script);
		return host;
	}

	// What the commands printed.
	static string Printed(Host host, string script)
	{
		return Captured.Output(() => host.RunScript(script));
	}

	static GUITexture Tex(string name)
	{
		return Host.Named(name).guiTexture;
	}

	static string Text(string name)
	{
		return Host.Named(name).GetComponent<TextMesh>().text;
	}

	static bool Active(string name)
	{
		return Host.Named(name).activeInHierarchy;
	}

	/// <summary>
	/// Level 3 with RateMeShow 0. While the popup is up, Home and More Games do nothing: no ad
	/// print, no scene change, and LevelsUnlocked is still 0. Ok prints the store URL, sets
	/// RateMeShow to 1 and hides the popup. The panel is still hidden 0.3 s after the tap and shows
	/// by 0.45 s, and only then is LevelsUnlocked raised to 4, one past the level.
	/// </summary>
	[Fact]
	public void AfterLevel3TheRateMePopupComesFirstAndOkOpensTheStoreThenThePanel()
	{
		Host host = Ready(3, 100);
		PlayerPrefs.SetInt("RateMeShow", 0);
		host.Load("levelcomplete");
		string before = Printed(host, "wait 0.5\ntap Btn_Home\ntap Btn_Mg\nwait 1.2");
		Assert.True(Active("RateMeUI"));
		Assert.False(Active("LevelCompleteUI"));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("levelcomplete", Application.loadedLevelName);
		Assert.DoesNotContain("[Ads]", before);
		string ok = Printed(host, "tap Btn_Ok\nwait 0.3");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", ok);
		Assert.Equal(1, PlayerPrefs.GetInt("RateMeShow"));
		Assert.False(Active("RateMeUI"));
		Assert.False(Active("LevelCompleteUI"));
		host.Run("wait 0.15");
		Assert.True(Active("LevelCompleteUI"));
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	/// <summary>
	/// Level 4 in 100 s with 200 already saved. 100 s earns 5000, so the score is 5200 and
	/// LevelsUnlocked 5. The next level, 5, unlocks truck 3 but not truck 4. At 0.5 s the tween-in
	/// is staggered: the title has left the -0.02 x scale that Share still has, and has gained
	/// alpha while Share is at 0. The page ad prints between 1.5 s and 1.7 s after load. By 3.7 s
	/// every element rests at x scale 0 and alpha 0.5.
	/// </summary>
	[Fact]
	public void ThePanelTweensInScoresUnlocksKeepsTheBestTimeAndRunsItsPageAction()
	{
		Host host = Ready(4, 100);
		PlayerPrefs.SetInt(gameEnum.Score, 200);
		host.Load("levelcomplete");
		host.Run("wait 0.5");
		Assert.True(Active("LevelCompleteUI"));
		Assert.NotEqual(-0.02f, Host.Named("Ttle_LvlCmplt").transform.localScale.x, 3);
		Assert.Equal(-0.02f, Host.Named("Btn_Share").transform.localScale.x, 3);
		Assert.True(Tex("Ttle_LvlCmplt").color.a > 0);
		Assert.Equal(0, Tex("Btn_Share").color.a);
		Assert.True(Active("Btn_Next"));
		Assert.Equal(5200, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck3UnLocked));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Truck4UnLocked));
		// No best time was saved, so this run's 1:40 becomes the best for level 4.
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.bestLevel4Min));
		Assert.Equal(40, PlayerPrefs.GetInt(gameEnum.bestLevel4Sec));
		Assert.Equal("01:40", Text("yourTime"));
		Assert.Equal("01:40", Text("bestTime"));
		Assert.DoesNotContain("[Ads]", Printed(host, "wait 1"));
		Assert.Contains("[Ads] would show the ad for page LEVELCOMPLETE_page", Printed(host, "wait 0.2"));
		host.Run("wait 2");
		foreach (string name in new[] { "Ttle_LvlCmplt", "Btn_Home", "Btn_Mg", "Btn_Replay", "Btn_Next", "Btn_Share", "Star1", "Star2", "Star3" }) {
			Assert.Equal(0, Host.Named(name).transform.localScale.x, 3);
			Assert.Equal(0.5f, Tex(name).color.a, 3);
		}
	}

	[Fact]
	public void APressShrinksTheButtonAndSoundsAndHomeLoadsTheMenuOnRelease()
	{
		// Drags 300 units down from Home. The press sound plays, yet 1.5 s later the scene is
		// unchanged. A plain tap flips the x scale below 0 at once, and the menu loads only
		// between 0 and 1.1 s after the release.
		Host host = Finish(5, 100, "wait 2.5\ndrag Btn_Home 0 -300\nwait 1.5");
		Assert.True(Host.Named("Sound_Btn").audio.isPlaying);
		Assert.Equal("levelcomplete", Application.loadedLevelName);
		host.Run("tap Btn_Home");
		Assert.True(Host.Named("Btn_Home").transform.localScale.x < 0);
		Assert.Equal("levelcomplete", Application.loadedLevelName);
		host.Run("wait 1.1");
		Assert.Equal("Menu_TrainSim", Application.loadedLevelName);
	}

	/// <summary>
	/// Levelscore is zeroed first, so the 3000 can only come from this run. 150 s falls in the 3000
	/// band, and the saved score ends at that same 3000.
	/// </summary>
	[Fact]
	public void Mend_ScoreGrowsByThisRunsLevelscoreOnAFirstLevel()
	{
		Levelcomplete.levelscore = 0;
		Finish(1, 150);
		Assert.Equal(3000, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(3000, Levelcomplete.levelscore);
	}

	/// <summary>
	/// 120 s is already in the two-star band: Star2 ends at alpha 0.5 and Star3 stays at 0.
	/// </summary>
	[Fact]
	public void Mend_120SecondsGivesTwoStarsAnd3000()
	{
		Finish(5, 120, "wait 3.5");
		Assert.Equal(3000, Levelcomplete.levelscore);
		Assert.Equal(0.5f, Tex("Star2").color.a, 3);
		Assert.Equal(0, Tex("Star3").color.a);
	}

	/// <summary>
	/// Bands from the asserts: 119.9 s gives 5000 and three stars, 120 s gives 3000 and two
	/// (previous test), and 180 s gives 1000 and one, with Star2 left at alpha 0.
	/// </summary>
	[Fact]
	public void StarsAndLevelscoreFollowTheTimeBands()
	{
		Finish(5, 119.9f, "wait 3.5");
		Assert.Equal(5000, Levelcomplete.levelscore);
		Assert.Equal(0.5f, Tex("Star3").color.a, 3);
		Finish(5, 180, "wait 3.5");
		Assert.Equal(1000, Levelcomplete.levelscore);
		Assert.Equal(0.5f, Tex("Star1").color.a, 3);
		Assert.Equal(0, Tex("Star2").color.a);
	}

	/// <summary>
	/// Close on level 6's popup opens no URL and leaves RateMeShow at 0, so the popup can come
	/// back. The panel follows within 0.5 s and unlocks 7.
	/// </summary>
	[Fact]
	public void CloseLeavesRateMeShowAt0OpensNoUrlAndThePanelFollows()
	{
		Host host = Ready(6, 100);
		PlayerPrefs.SetInt("RateMeShow", 0);
		host.Load("levelcomplete");
		host.Run("wait 0.1");
		Assert.True(Active("RateMeUI"));
		string printed = Printed(host, "tap Btn_Close\nwait 0.5");
		Assert.DoesNotContain("OpenURL", printed);
		Assert.Equal(0, PlayerPrefs.GetInt("RateMeShow"));
		Assert.False(Active("RateMeUI"));
		Assert.True(Active("LevelCompleteUI"));
		Assert.Equal(7, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	/// <summary>
	/// With RateMeShow 0 the popup still stays away after level 4. Finish(9) keeps Ready's
	/// RateMeShow 1, showing that a rated player sees no popup.
	/// </summary>
	[Fact]
	public void NoPopupAfterOtherLevelsNorOnceRated()
	{
		Host host = Ready(4, 100);
		PlayerPrefs.SetInt("RateMeShow", 0);
		host.Load("levelcomplete");
		host.Run("wait 0.1");
		Assert.False(Active("RateMeUI"));
		Assert.True(Active("LevelCompleteUI"));
		Finish(9, 100);
		Assert.False(Active("RateMeUI"));
		Assert.True(Active("LevelCompleteUI"));
	}

	/// <summary>
	/// The saved best is 1:50. A 125 s run shows "02:05" but keeps "01:50". The reload with 1:55
	/// set in the display fields is still slower, so the stored seconds stay 50.
	/// </summary>
	[Fact]
	public void ASlowerRunNeverReplacesTheBestTime()
	{
		Host host = Ready(5, 125);
		PlayerPrefs.SetInt(gameEnum.bestLevel5Min, 1);
		PlayerPrefs.SetInt(gameEnum.bestLevel5Sec, 50);
		host.Load("levelcomplete");
		host.Run("wait 0.1");
		Assert.Equal("02:05", Text("yourTime"));
		Assert.Equal("01:50", Text("bestTime"));
		newsmoothfollow.displayMinutes = 1;
		newsmoothfollow.displaySeconds = 55;
		host.Load("levelcomplete");
		host.Run("wait 0.1");
		Assert.Equal("01:50", Text("bestTime"));
		Assert.Equal(50, PlayerPrefs.GetInt(gameEnum.bestLevel5Sec));
	}

	/// <summary>
	/// 105 s (1:45) beats the saved 1:50, and the reload at 0:59 beats 1:45 in turn. So each faster
	/// run overwrites the best.
	/// </summary>
	[Fact]
	public void AFasterRunReplacesTheBestTime()
	{
		Host host = Ready(7, 105);
		PlayerPrefs.SetInt(gameEnum.bestLevel7Min, 1);
		PlayerPrefs.SetInt(gameEnum.bestLevel7Sec, 50);
		host.Load("levelcomplete");
		host.Run("wait 0.1");
		Assert.Equal("01:45", Text("bestTime"));
		newsmoothfollow.displayMinutes = 0;
		newsmoothfollow.displaySeconds = 59;
		host.Load("levelcomplete");
		host.Run("wait 0.1");
		Assert.Equal("00:59", Text("bestTime"));
	}

	/// <summary>
	/// Finishing level 2 would unlock 3. The saved 8 is kept, and the truck 5 flag set by an
	/// earlier unlock survives a level that would not unlock it.
	/// </summary>
	[Fact]
	public void LevelsUnlockedOnlyGrowsAndTruckFlagsAreNeverCleared()
	{
		Host host = Ready(2, 100);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 8);
		PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
		host.Load("levelcomplete");
		host.Run("wait 0.1");
		Assert.Equal(8, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
	}

	/// <summary>
	/// Truck t+2 unlocks once level + 1 &gt;= 3 + 2t, so truck2 needs next level 3, truck3 needs 5,
	/// truck4 needs 7 and truck5 needs 9. For level 4, next 5 gives 5 &gt;= 3 and 5 &gt;= 5 but not
	/// 5 &gt;= 7, so trucks 2 and 3 only.
	/// </summary>
	[Fact]
	public void TrucksUnlockWhenTheNextLevelReaches3579()
	{
		string[] trucks = { gameEnum.Truck2UnLocked, gameEnum.Truck3UnLocked, gameEnum.Truck4UnLocked, gameEnum.Truck5UnLocked };
		for (int level = 1; level <= 8; level++) {
			Finish(level, 100);
			for (int t = 0; t < 4; t++) {
				bool unlocked = level + 1 >= 3 + 2 * t;
				Assert.True(unlocked == (PlayerPrefs.GetString(trucks[t]) == "true"), "level " + level + ", " + trucks[t]);
			}
		}
	}

	/// <summary>
	/// Goods and time are zeroed after the level ends, so the asserted 1 and 150 can only come from
	/// Replay setting them again for LEVEL2, which it loads through the Loading scene.
	/// </summary>
	[Fact]
	public void ReplayLoadsLoadingForTheSameLevelWithItsGoodsAndTimeReset()
	{
		Host host = Finish(2, 100, "wait 2.5");
		selectlevel.goodscount = 0;
		selectlevel.MaximumTime = 0;
		host.RunScript("tap Btn_Replay\nwait 1.1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LEVEL2", Loading.levelName);
		Assert.Equal(1, selectlevel.goodscount);
		Assert.Equal(150, selectlevel.MaximumTime);
	}

	/// <summary>
	/// Next from 11 sets CurrentLevelNew to 12 with that level's 8 goods and 90 s, then goes
	/// through Loading to LEVEL12.
	/// </summary>
	[Fact]
	public void NextLoadsLoadingForTheNextLevelWithItsGoodsAndTime()
	{
		Host host = Finish(11, 100, "wait 2.5");
		Assert.True(Host.Named("Btn_Next").activeSelf);
		host.RunScript("tap Btn_Next\nwait 1.1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LEVEL12", Loading.levelName);
		Assert.Equal(12, selectlevel.CurrentLevelNew);
		Assert.Equal(8, selectlevel.goodscount);
		Assert.Equal(90, selectlevel.MaximumTime);
	}

	/// <summary>
	/// At level 12 Next is inactive. A tap on it still goes to the menu.
	/// </summary>
	[Fact]
	public void NextIsHiddenFromLevel12AndAfterItLeadsToTheMenu()
	{
		Host host = Finish(12, 100, "wait 2.5");
		Assert.False(Host.Named("Btn_Next").activeSelf);
		host.RunScript("tap Btn_Next\nwait 1.1");
		Assert.Equal("Menu_TrainSim", Application.loadedLevelName);
	}

	/// <summary>
	/// Both buttons print on the tap itself, with no wait for a tween.
	/// </summary>
	[Fact]
	public void MoreGamesAndShareCallTheStandInAtOnce()
	{
		Host host = Finish(5, 100, "wait 2.5");
		Assert.Contains("[Ads] would open the more games page", Printed(host, "tap Btn_Mg"));
		Assert.Contains("[Ads] would open the share dialog", Printed(host, "tap Btn_Share"));
	}
}
