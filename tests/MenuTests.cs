/*
 * Drives the Menu_TrainSim scene through a Host with newline-separated scripts of waits, taps and
 * sends. It then reads back PlayerPrefs, GUI textures, active flags, the page name in
 * MenuGUI_FT.myScript.IamIn and whatever the game printed. Most tests start from Menu, whose Start
 * runs only on the first wait, so PlayerPrefs set before the first Run are what Start sees. Timing
 * matters: the page is still empty at 2.0 seconds and reads menu by 2.2. A move between pages
 * takes more than 0.4 but at most 2.8 seconds, so earlier taps land on the old page.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scene, Menu_TrainSim, driven through the host: its jobs and the rules they rest on.
/// </summary>
public class MenuTests
{
	// A fresh engine with the menu loaded; its Start runs on the first wait.
	static Host Menu()
	{
		Host h = new Host();
		h.Load("Menu_TrainSim");
		return h;
	}

	// Runs the commands and returns what the game printed meanwhile.
	static string Run(Host h, string script)
	{
		// Commands are separated by "\n", for example "wait 2.5\ntap Btn_Play"; only output
		// printed during this script is returned.
		return Captured.Output(() => h.RunScript(script));
	}

	static GUITexture Gui(string name)
	{
		// Texture names, colors and scales in the checks are all read from this GUITexture.
		return Host.Named(name).guiTexture;
	}

	static bool Shown(string name)
	{
		GUITexture g = Gui(name);
		// An element counts as on screen only when its x scale is within 0.001 of zero and its
		// alpha is exactly 0.5. A dimmed arrow at alpha 0.2 or a pressed button with a negative x
		// scale does not pass.
		return Math.Abs(g.transform.localScale.x) < 0.001f && g.color.a == 0.5f;
	}

	static bool Active(string name)
	{
		// activeSelf is the object's own flag, whatever its parents' state.
		return Host.Named(name).activeSelf;
	}

	static string Page()
	{
		// Reads empty during the intro, then menu, levelselection, truckselection or store.
		return MenuGUI_FT.myScript.IamIn;
	}

	[Fact]
	public void StartSeedsTheKeysRunsTheIntroAndTheMenuAction()
	{
		Host h = Menu();
		// At 0.1 seconds Start has already seeded the missing keys, but the menu is not up yet, so
		// this early tap must print no release message.
		string said = Run(h, "wait 0.1\ntap Btn_Play");
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("Sound_On_Texture", Gui("Btn_Sound").texture.name);
		Assert.Contains("[Ads] would show the ad for page MENU_page", said);
		Run(h, "wait 1.9");
		Assert.Equal("", Page());
		// said still holds the first run's output, which covers the early tap.
		Assert.DoesNotContain("Menu Play Released", said);
		Run(h, "wait 0.2");
		Assert.Equal("menu", Page());
		Assert.True(Shown("Btn_Play") && Shown("Btn_Store") && Shown("TrainTitle"));
	}

	[Fact]
	public void PlayMovesToTheLevelPageAndOffersAllLevelsOnEveryThirdVisit()
	{
		Host h = Menu();
		// The tap at 2.5 seconds is accepted, but 0.4 seconds later the page has not changed yet.
		Run(h, "wait 2.5\ntap Btn_Play\nwait 0.4");
		Assert.Equal("menu", Page());
		Run(h, "wait 2.8");
		Assert.Equal("levelselection", Page());
		Assert.True(Host.Named("Main Camera").transform.position.x > 39);
		Assert.True(Shown("Ttl_SL") && Shown("Levels[0]") && Shown("Levels[2]"));
		// lSelectionIndex counts level-page visits and reads 1 after the first one.
		Assert.Equal(1, PlayerPrefs.GetInt("lSelectionIndex"));
		// Two more visits go through Btn_Home_SL. The third visit shows the Unlock All Levels
		// dialog and sets the count back to 0.
		Run(h, "tap Btn_Home_SL\nwait 2.5\ntap Btn_Play\nwait 3\ntap Btn_Home_SL\nwait 2.5\ntap Btn_Play\nwait 3");
		MNWP8Dialog dialog = Host.Named("WP8Dialog").GetComponent<MNWP8Dialog>();
		Assert.Equal("Unlock All Levels", dialog.title);
		Assert.Equal(0, PlayerPrefs.GetInt("lSelectionIndex"));
		// Pressing OK on the dialog starts the levels purchase, which does not complete here.
		Assert.Contains("Purchase of sku_unlock_levels not completed", Run(h, "send WP8Dialog OnOkDel"));
	}

	[Fact]
	public void NextAndBackSwapTheLevelPagesBetweenZeroAndThree()
	{
		Host h = Menu();
		// Each Next slides three levels, so pages start at 0, 3, 6 and 9; the 1.6 second waits let
		// each slide finish before the next tap.
		Run(h, "wait 2.5\ntap Btn_Play\nwait 3\ntap Btn_Next_SL\nwait 1.6");
		Assert.True(Shown("Levels[3]") && Shown("Levels[5]"));
		Assert.False(Shown("Levels[0]"));
		Run(h, "tap Btn_Next_SL\nwait 1.6\ntap Btn_Next_SL\nwait 1.6\ntap Btn_Next_SL\nwait 1.6");
		Assert.True(Shown("Levels[9]") && Shown("Levels[11]"));
		Assert.False(Shown("Levels[6]"));
		// Of the four Next taps, the last found no page after 9 and made no move; on the last page
		// Next dims to alpha 0.2.
		Assert.Equal(0.2f, Gui("Btn_Next_SL").color.a);
		Run(h, "tap Btn_Back_SL\nwait 1.6");
		Assert.True(Shown("Levels[6]") && Shown("Levels[8]"));
		Assert.False(Shown("Levels[9]"));
		// Back mirrors Next, stopping at page 0 with its own arrow dimmed.
		Run(h, "tap Btn_Back_SL\nwait 1.6\ntap Btn_Back_SL\nwait 1.6\ntap Btn_Back_SL\nwait 1.6");
		Assert.True(Shown("Levels[0]"));
		Assert.False(Shown("Levels[3]"));
		Assert.Equal(0.2f, Gui("Btn_Back_SL").color.a);
	}

	[Fact]
	public void CheckAllLocksOpensEveryLevelWithinLevelsUnlocked()
	{
		Host h = Menu();
		Run(h, "wait 0.1");
		// At LevelsUnlocked 1 only lock 0 is hidden. At 11, lock 10 is open and lock 11 is still
		// shown; at 12, lock 11 opens too.
		Assert.False(Active("LevelsLock[0]"));
		for (int i = 1; i < 12; i++) {
			Assert.True(Active("LevelsLock[" + i + "]"));
		}
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
		// The locks are set when the scene starts, so the scene is reloaded after each change to
		// the key.
		h.Load("Menu_TrainSim");
		Run(h, "wait 0.1");
		Assert.False(Active("LevelsLock[10]"));
		Assert.True(Active("LevelsLock[11]"));
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 12);
		h.Load("Menu_TrainSim");
		Run(h, "wait 0.1");
		Assert.False(Active("LevelsLock[11]"));
	}

	[Fact]
	public void PickingALevelShowsTruckOneAndOffersAllTrucksOnEveryThirdVisit()
	{
		Host h = Menu();
		// Preset to 2, so this truck-page visit is the third one. It brings the Unlock All Trains
		// offer, and the count is then 0.
		PlayerPrefs.SetInt("sSelectionIndex", 2);
		Run(h, "wait 2.5\ntap Btn_Play\nwait 3\ntap Levels[0]\nwait 2.5");
		Assert.Equal("truckselection", Page());
		// Levels[0] gives LEVEL1, so the name is the button index plus one.
		Assert.Equal("LEVEL1", selectlevel.myLevelname);
		Assert.True(Active("Trucks[0]"));
		Assert.False(Active("Trucks[1]"));
		Assert.True(Active("TruckPlayBtn"));
		Assert.Equal("playUnlockBtn", Gui("TruckPlayBtn").texture.name);
		Assert.False(Active("TrainLockInfo"));
		Assert.Equal("Unlock All Trains", Host.Named("WP8Dialog").GetComponent<MNWP8Dialog>().title);
		Assert.Equal(0, PlayerPrefs.GetInt("sSelectionIndex"));
		Assert.Contains("Purchase of sku_unlock_trucks not completed", Run(h, "send WP8Dialog OnOkDel"));
	}

	[Fact]
	public void TrucksBrowseBetweenOneAndFiveAndPlayLoadsTheLevel()
	{
		Host h = Menu();
		// Two open levels let Levels[1] be picked, and truck 3 is opened before Start runs.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
		PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
		Run(h, "wait 2.5\ntap Btn_Play\nwait 3\ntap Levels[1]\nwait 2.5");
		// Five Next taps from truck 1 stop at Trucks[4], the fifth truck. It is locked, so its
		// lock info shows and play is hidden.
		Run(h, "tap Btn_Next_Ts\ntap Btn_Next_Ts\ntap Btn_Next_Ts\ntap Btn_Next_Ts\ntap Btn_Next_Ts");
		Assert.True(Active("Trucks[4]"));
		Assert.False(Active("Trucks[3]"));
		Assert.Equal("Train5", Gui("TrainName_Ts").texture.name);
		Assert.Equal("LockInfo5", Gui("TrainLockInfo").texture.name);
		Assert.True(Active("TrainLockInfo"));
		Assert.False(Active("TruckPlayBtn"));
		// Two Back taps land on truck 3, which is open through Truck3UnLocked, so play comes back.
		Run(h, "tap Btn_Back_Ts\ntap Btn_Back_Ts");
		Assert.True(Active("Trucks[2]"));
		Assert.True(Active("TruckPlayBtn"));
		Assert.False(Active("TrainLockInfo"));
		// Play goes through the Loading scene. Goods and time limits are copied from the arrays at
		// index 1, which is the second level.
		Run(h, "tap TruckPlayBtn\nwait 0.7");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LEVEL2", Loading.levelName);
		Assert.Equal("truck3", selectedBikeData.selectedbike);
		Assert.Equal(selectlevel.maxgoods[1], selectlevel.goodscount);
		Assert.Equal(selectlevel.MaximumTimeArray[1], selectlevel.MaximumTime);
	}

	[Fact]
	public void StoreAndMenuButtonsBuyRateAndCrossPromote()
	{
		Host h = Menu();
		Run(h, "wait 2.5\ntap Btn_Store\nwait 2.8");
		Assert.Equal("store", Page());
		Assert.True(Shown("Ttl_Store") && Shown("Btn_Buy_UnLckAll"));
		// Btn_Buy_UnLckAlVec starts the levels product, and no store button starts the trucks
		// product.
		string said = Run(h, "tap Btn_Buy_NoAds\ntap Btn_Buy_UnLckAlVec\ntap Btn_Buy_UnLckAll");
		Assert.Contains("Purchase of sku_no_ads not", said);
		Assert.Contains("Purchase of sku_unlock_levels not", said);
		Assert.Contains("Purchase of sku_unlock_all not", said);
		Assert.DoesNotContain("sku_unlock_trucks", said);
		Run(h, "tap Btn_Home_Store\nwait 2.5");
		Assert.Equal("menu", Page());
		Assert.True(Shown("Btn_Play"));
		Assert.False(Shown("Ttl_Store"));
		// The menu's own buttons start the no-ads purchase, open the rating page and open the
		// more-games page.
		Assert.Contains("Purchase of sku_no_ads not", Run(h, "tap Btn_RemoveAds"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.ralnerel.trainrush", Run(h, "tap Btn_RateUs"));
		Assert.Contains("[Ads] would open the more games page", Run(h, "tap Btn_Mg"));
	}

	[Fact]
	public void PaidPurchasesAreConsumedAndGrantTheirUnlocks()
	{
		Host h = Menu();
		bool billing = false;
		GoogleIABManager.billingSupportedEvent += () => billing = true;
		// In paid mode purchases succeed. billingSupportedEvent and a refilled storeProducts show
		// that billing was set up during the first 2.5 seconds.
		GoogleIAB.SetPaidForTests(true);
		OBMENOInAppManager.storeProducts = null;
		Run(h, "wait 2.5");
		Assert.True(billing);
		Assert.NotNull(OBMENOInAppManager.storeProducts);
		Run(h, "tap Btn_RemoveAds");
		// Each purchase grants only its own unlock: no-ads leaves levels at 1, and the levels
		// purchase leaves the trucks locked.
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Run(h, "tap Btn_Play\nwait 3\ntap Btn_UnlockAllLevels");
		Assert.Equal(12, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Run(h, "tap Levels[0]\nwait 2.5\ntap Btn_UnlockAllTrains");
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
		// The keys are rolled back so the store's unlock-all purchase can be seen to open both
		// levels and trucks again.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "false");
		Run(h, "tap Btn_Home_Ts\nwait 3\ntap Btn_Home_SL\nwait 2.5\ntap Btn_Store\nwait 2.8\ntap Btn_Buy_UnLckAll");
		Assert.Equal(12, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck4UnLocked));
	}

	[Fact]
	public void APressShrinksItsButtonSpringsItBackAndTheRoadsScrollAndWrap()
	{
		Host h = Menu();
		// After 0.05 seconds the pressed button's x scale is below zero and the button sound
		// plays; a second later the scale is back at 0.
		Run(h, "wait 2.5\ntap Btn_RateUs\nwait 0.05");
		Assert.True(Gui("Btn_RateUs").transform.localScale.x < -0.01f);
		Assert.True(Host.Named("button_Sound").audio.isPlaying);
		Run(h, "wait 1");
		Assert.Equal(0, Gui("Btn_RateUs").transform.localScale.x);
		Assert.True(Host.Named("mainRoad1").transform.position.x < -40);
		Assert.True(Host.Named("mainRoad2").transform.position.x < 506);
		// Placed at -526.9, past the left end, mainRoad1 is moved far right within one 0.017
		// second frame, to about 566.
		Host.Named("mainRoad1").transform.position = new Vector3(-526.9f, 0, 0);
		Run(h, "wait 0.017");
		Assert.Equal(566, Host.Named("mainRoad1").transform.position.x, 1);
	}

	[Fact]
	public void ALevelButtonActsOnlyOnItsOwnPageAndWithinLevelsUnlocked()
	{
		Host h = Menu();
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 4);
		// Starting at 0 shows that refused taps leave CurrentLevelNew unchanged.
		selectlevel.CurrentLevelNew = 0;
		// Three taps are ignored: Levels[3] while page 0 shows, Levels[0] while page 1 shows, and
		// Levels[4], which lies above the four open levels.
		Run(h, "wait 2.5\ntap Btn_Play\nwait 3\ntap Levels[3]\ntap Btn_Next_SL\nwait 1.6\ntap Levels[0]\ntap Levels[4]");
		Assert.Equal(0, selectlevel.CurrentLevelNew);
		Assert.Equal("levelselection", Page());
		// Levels[3] on its own page is open because index 3 is below 4, so it gives level 4.
		Run(h, "tap Levels[3]\nwait 2.5");
		Assert.Equal(4, selectlevel.CurrentLevelNew);
		Assert.Equal("LEVEL4", selectlevel.myLevelname);
		Assert.Equal("truckselection", Page());
	}

	[Fact]
	public void PlayOnALockedTruckDoesNothing()
	{
		Host h = Menu();
		selectedBikeData.selectedbike = "none";
		// Truck 2 is locked by default, so play on it changes neither the scene nor selectedbike.
		Run(h, "wait 2.5\ntap Btn_Play\nwait 3\ntap Levels[0]\nwait 2.5\ntap Btn_Next_Ts\ntap TruckPlayBtn\nwait 1");
		Assert.Equal("Menu_TrainSim", Application.loadedLevelName);
		Assert.Equal("none", selectedBikeData.selectedbike);
	}

	[Fact]
	public void NoUnlockAllOffersOnceEverythingIsOpen()
	{
		Host h = Menu();
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 12);
		for (int i = 2; i <= 5; i++) {
			PlayerPrefs.SetString("Truck" + i + "UnLocked", "true");
		}
		// Both counts are set to 2, which would make this the offer visit if anything were still
		// locked.
		PlayerPrefs.SetInt("lSelectionIndex", 2);
		PlayerPrefs.SetInt("sSelectionIndex", 2);
		Run(h, "wait 2.5\ntap Btn_Play\nwait 3");
		Assert.Null(Host.Named("WP8Dialog"));
		// No offer appears, and both counts are left untouched.
		Assert.Equal(2, PlayerPrefs.GetInt("lSelectionIndex"));
		Assert.False(Active("Btn_UnlockAllLevels"));
		Run(h, "tap Levels[0]\nwait 2.5");
		Assert.Null(Host.Named("WP8Dialog"));
		Assert.Equal(2, PlayerPrefs.GetInt("sSelectionIndex"));
		Assert.False(Active("Btn_UnlockAllTrains"));
	}

	[Fact]
	public void AFailedPurchaseQueriesTheInventoryAgain()
	{
		Host h = Menu();
		Run(h, "wait 2.5");
		// Cleared after setup, so a refill can only come from the failed purchase querying the
		// inventory again.
		OBMENOInAppManager.storeProducts = null;
		Run(h, "tap Btn_RemoveAds");
		Assert.NotNull(OBMENOInAppManager.storeProducts);
		Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
	}

	[Fact]
	public void StartKeepsUnlockKeysAlreadySetAndAMutedListenerShowsSoundOff()
	{
		Host h = Menu();
		// Set between Menu and the first wait, before Start runs. Start keeps these values and
		// seeds only missing keys such as Truck3UnLocked.
		PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 7);
		// A listener volume of zero makes Start show the sound-off texture and clear
		// MenuGUI_FT.Sound.
		AudioListener.volume = 0;
		Run(h, "wait 0.1");
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Truck3UnLocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal(7, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("Sound_Off_Texture", Gui("Btn_Sound").texture.name);
		Assert.False(MenuGUI_FT.Sound);
	}

	[Fact]
	public void StoreBuyButtonsWaitForTheStorePage()
	{
		Host h = Menu();
		// The buy tap comes 1 second into the 2.8 second move to the store, so the page is still
		// menu and nothing is bought.
		string said = Run(h, "wait 2.5\ntap Btn_Store\nwait 1\ntap Btn_Buy_NoAds");
		Assert.Equal("menu", Page());
		Assert.DoesNotContain("Purchase of", said);
	}

	[Fact]
	public void TheHostStartsAtTheMenuWhateverItIsToldAndSendsOnlyThePopupsCallBacks()
	{
		// A unique prefs file makes the run start without saved keys; the finally block deletes it
		// and restores Console.In.
		string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		TextReader input = Console.In;
		Console.SetIn(new StringReader("wait 2.5\nsend MenuGUI loadGame LEVEL9\nwait 1\n"));
		string said;
		try {
			// The LEVEL9 argument does not change the start scene, and Main reads its commands
			// from the redirected standard input.
			said = Captured.Output(() => Program.Main(new[] { "LEVEL9", "--prefs", prefs }));
		} finally {
			Console.SetIn(input);
			File.Delete(prefs);
		}
		Assert.Contains("scene: Menu_TrainSim", said);
		// send reaches only the popups' callbacks, so loadGame is refused and no level scene is
		// loaded.
		Assert.Contains("send: loadGame refused", said);
		Assert.DoesNotContain("scene: L", said);
		Assert.Equal("Menu_TrainSim", Application.loadedLevelName);
	}
}
