/*
 * Drives the remaining scenes and helper scripts through a Host: Loading, TruckSelection with its
 * orbiting camera, selectlevel, small per-frame scripts, native popups, WWWTextureLoader,
 * SA_IdFactory and SA_Singleton. Open sets a 1920 by 1200 screen, loads the scene and waits 0.05
 * seconds so Start has run before any check. Scene flow is read through
 * Application.loadedLevelName and shared statics such as Loading.levelName, selectlevel and
 * selectedBikeData, which tests set before Open. Popups are answered with send onPopUpCallBack,
 * OnOkDel or OnCancelDel.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

/// <summary>
/// Each singleton check gets its own subclass because Instance belongs to each closed generic type.
/// found is added by hand, made is built on first read, and gone is destroyed.
/// </summary>
public class FoundSingleton : SA_Singleton<FoundSingleton> { }
public class MadeSingleton : SA_Singleton<MadeSingleton> { }
public class GoneSingleton : SA_Singleton<GoneSingleton> { }

/// <summary>
/// Loading, TruckSelection and selectlevel screens, the small scripts, native popups,
/// WWWTextureLoader, SA_IdFactory and SA_Singleton.
/// </summary>
public class ScreensTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a fresh Host; the id test
	/// replaces it with one backed by a prefs file.
	/// </summary>
	Host host = new Host();

	// The scene on a 1920 by 1200 screen, where guiControl's sizing differs from the scene's own.
	void Open(string scene)
	{
		Screen.SetResolution(1920, 1200, true);
		host.Load(scene);
		host.Run("wait 0.05");
	}


	static GUITexture Gui(string name)
	{
		return Host.Named(name).guiTexture;
	}

	static void Sized(float w, float h, string name)
	{
		Assert.Equal(w, Gui(name).pixelInset.width, 3);
		Assert.Equal(h, Gui(name).pixelInset.height, 3);
	}

	// ---- job 1 ----

	[Fact]
	public void LoadingLoadsItsLevelASecondLaterWhileTheRotaterSpinsFadesAndCountsDots()
	{
		Loading.levelName = "selectlevel";
		Open("Loading");
		Sized(1920, 1200, "LoadingTexture");
		// Loading stays on screen for about a second: it is still there at 0.95 seconds and on
		// selectlevel by 1.15.
		host.Run("wait 0.9");
		Assert.Equal("Loading", Application.loadedLevelName);
		host.Run("wait 0.2");
		Assert.Equal("selectlevel", Application.loadedLevelName);

		Open("Loading");
		// The Loading object is switched off so the scene stays for the rotater, dot and fade
		// checks.
		Host.Named("Loading").SetActive(false);
		float turn = Host.Named("loadRotater").transform.eulerAngles.z;
		Assert.Equal(0, Gui("bg").color.a);
		TextMesh text = Host.Named("loadingTxt").GetComponent<TextMesh>();
		host.Run("wait 1.3");
		Assert.NotEqual(turn, Host.Named("loadRotater").transform.eulerAngles.z);
		// The dots step every half second and wrap from three back to one: two at 1.35 seconds,
		// three at 1.85 and one at 2.35.
		Assert.Equal("Loading..", text.text);
		host.Run("wait 0.5");
		Assert.Equal("Loading...", text.text);
		host.Run("wait 0.5");
		Assert.Equal("Loading.", text.text);
		host.Run("wait 1.5");
		// bg fades in from alpha 0 to 0.5 by 3.85 seconds.
		Assert.Equal(0.5f, Gui("bg").color.a, 3);
	}

	// ---- job 2 ----

	[Fact]
	public void TruckSelectionUnlocksBySizesAndPicksATruck()
	{
		// With eight open levels, Start sets Truck5UnLocked but leaves Truck6UnLocked unset.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 8);
		selectlevel.myLevelname = "LEVEL8";
		selectedBikeData.selectedbike = "none";
		selectedBikeData.cameFromLevelCompeter = false;
		Open("TruckSelection");
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Truck6UnLocked));
		Sized(225, 135, "fbshare");
		Sized(384, 192, "truck7lock");
		Assert.Contains("OpenURL: market://details?id=com.calvivia.hillclimbtransport3d", Captured.Output(() => host.Run("tap fbshare")));
		// An open truck is picked at once, and Loading takes myLevelname as the next level.
		host.Run("tap truck5");
		Assert.Equal("truck5", selectedBikeData.selectedbike);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LEVEL8", Loading.levelName);
	}

	[Fact]
	public void TheMenuCameraOrbitsZoomsAndMovesItsTargetWithinItsLimitsAndCoasts()
	{
		Open("TruckSelection");
		Transform cam = Camera.main.transform;
		Transform target = Host.Named("target").transform;
		float yaw = cam.eulerAngles.y;
		// A 300 pixel horizontal drag turns the yaw. The turn keeps coasting after release while
		// the camera stays 12 units from the target.
		host.Run("drag 7Unlock 300 0");
		float released = cam.eulerAngles.y;
		Assert.NotEqual(yaw, released);
		host.Run("wait 0.2");
		Assert.NotEqual(released, cam.eulerAngles.y);
		Assert.Equal(12, Vector3.Distance(cam.position, target.position), 3);

		// Large vertical drags clamp the pitch between 10 and 80 degrees.
		host.Run("drag 7Unlock 0 3000");
		Assert.Equal(10, cam.eulerAngles.x, 3);
		host.Run("drag 7Unlock 0 -3000");
		host.Run("wait 0.5");
		Assert.Equal(80, cam.eulerAngles.x, 3);

		// Pinches clamp the field of view between 25 and 75 degrees.
		host.RunScript("pinch -180\npinch -180\nwait 1");
		Assert.Equal(75, Camera.main.fieldOfView, 3);
		host.RunScript("pinch 1000\nwait 1");
		Assert.Equal(25, Camera.main.fieldOfView, 3);
		// Two fingers, then one lifted while the other stays down.
		Touch left = new Touch { fingerId = 0, position = new Vector2(600, 400), phase = TouchPhase.Stationary };
		Input.SetTouches(left, new Touch { fingerId = 1, position = new Vector2(700, 400), phase = TouchPhase.Stationary });
		Engine.Step();
		Input.SetTouches(left);
		// Lifting one of two fingers must not index past the touches that remain.
		Assert.DoesNotContain("IndexOutOfRange", Captured.Output(Engine.Step));
		Input.SetTouches();

		// W moves the target forward, beyond z 14 in 0.5 seconds; S for the same time brings it
		// back to about 12.
		host.Run("key W 0.5");
		Assert.True(target.position.z > 14);
		host.Run("key S 0.5");
		Assert.Equal(12, target.position.z, 1);
	}

	// ---- job 3 ----

	[Fact]
	public void SelectLevelTweensInPicksALevelStepsBikesAndGoesHome()
	{
		Loading.levelName = "";
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		Open("selectlevel");
		Sized(225, 135, "home");
		Sized(225, 135, "title");
		host.Run("wait 2");
		// After 2 seconds the tweens have put home and title at their end positions.
		Assert.Equal(new Vector3(0.08f, 0.13f, 1), Host.Named("home").transform.position);
		Assert.Equal(new Vector3(0.325f, 0.73f, 0), Host.Named("title").transform.position);

		Transform bikes = Host.Named("Bikes").transform;
		// Each next or prev moves Bikes by 30 on x, from 0 to -60 and back to 0.
		host.RunScript("tap next\nwait 1\ntap next\nwait 1");
		Assert.Equal(-60, bikes.position.x, 3);
		host.RunScript("tap prev\nwait 1");
		Assert.Equal(-30, bikes.position.x, 3);
		host.RunScript("tap prev\nwait 1");
		Assert.Equal(0, bikes.position.x, 3);

		// Level 3 sets a goods count of 8 and a time limit of 130, and sends Loading on to
		// TruckSelection.
		host.Run("tap level3");
		Assert.Equal(3, selectlevel.CurrentLevelNew);
		Assert.Equal(8, selectlevel.goodscount);
		Assert.Equal(130, selectlevel.MaximumTime);
		Assert.Equal("LEVEL3", selectlevel.myLevelname);
		Assert.Equal("TruckSelection", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);

		Open("selectlevel");
		host.RunScript("wait 2\ntap home");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	// ---- job 4 ----

	[Fact]
	public void RotateMeAndRotateMe1TurnEachFrame()
	{
		Open("menu");
		Quaternion wheel = Host.Named("wheel").transform.rotation;
		Quaternion windmill = Host.Named("windmill").transform.rotation;
		host.Run("wait 0.05");
		// Over the 0.05 second wait the wheel turns -15 degrees about x and the windmill -6
		// degrees about z; the rotations are compared as exact quaternions.
		Assert.True(wheel * Quaternion.Euler(-15, 0, 0) == Host.Named("wheel").transform.rotation);
		Assert.True(windmill * Quaternion.Euler(0, 0, -6) == Host.Named("windmill").transform.rotation);
	}

	[Fact]
	public void MyBatsPosFollowsCamFollow()
	{
		LevelTests.Chosen(1, "truck1");
		Open("LEVEL1");
		host.Run("wait 3");
		Assert.True(Vector3.Distance(Host.Named("bats").transform.position, Camera.main.transform.position) < 0.1f);
	}

	[Fact]
	public void TestJustPlaysItsFourTitleFramesAndAgainAfterAPause()
	{
		Open("menu");
		GUITexture title = Gui("Title_2015");
		testJust just = title.GetComponent<testJust>();
		Assert.InRange(just.randNum, 1, 2);
		string seen = "";
		int quiet = 0;
		for (int i = 0; i < 60 * 5; i++) {
			string name = title.texture.name;
			// Appends the second-to-last character of a frames texture's name whenever the texture
			// differs from the frame indexed by the last digit seen. This records each frame
			// change once.
			if (name.StartsWith("Ttl2015_Frames") && (seen == "" || title.texture != just.Ttl2015_Frames[seen[seen.Length - 1] - '0'])) {
				seen += name[name.Length - 2];
			}
			// No frame changes between steps 24 and 78, which is the pause between runs.
			if (i == 24) {
				quiet = seen.Length;
			}
			if (i == 78) {
				Assert.Equal(quiet, seen.Length);
			}
			Engine.Step();
		}
		// The frames play up and back down, 0 to 3 to 0, and then repeat.
		Assert.StartsWith("0123210123210", seen);
	}

	[Fact]
	public void PlayAreaGUISizesTextureParkFromThe1280By800Page()
	{
		host.Load("LEVEL1");
		// The zeroed inset shows that the script rebuilds the size itself; loading without Open
		// leaves the screen size as it was.
		Gui("Texture_Park").pixelInset = new Rect();
		host.Run("wait 0.05");
		Sized(100, 60, "Texture_Park");
	}

	[Fact]
	public void MoreGamesScriptPrintsOnATap()
	{
		Open("menu");
		host.Run("wait 3");
		Assert.Contains("more games", Captured.Output(() => host.Run("tap Btn_Mg")).Split(Environment.NewLine));
	}

	[Fact]
	public void GoodsTriggerStandsInItsScene()
	{
		Open("LEVEL1");
		Vector3 good = Host.Named("good1").transform.position;
		host.RunScript("collide goodsTrigger good1\nwait 0.1");
		Assert.NotNull(Host.Named("goodsTrigger").GetComponent<GoodsTrigger>());
		// Touching the trigger leaves good1 where it was.
		Assert.Equal(good, Host.Named("good1").transform.position);
	}

	// ---- job 5 ----

	[Fact]
	public void AndroidMessageShowsAndReportsYesAndGoes()
	{
		MNDialogResult got = MNDialogResult.CLOSED;
		// Create prints the popup's title, message and button at once.
		string shown = Captured.Output(() => MNAndroidMessage.Create("Title", "Text").OnComplete += r => got = r);
		Assert.Contains("[Android popup] title: Title | message: Text | button: Ok", shown);
		// Button 0 on Android and button 1 on iOS both answer YES, and the popup object is gone
		// afterwards.
		host.RunScript("send AndroidPopUp onPopUpCallBack 0\nwait 0.05");
		Assert.Equal(MNDialogResult.YES, got);
		Assert.Null(Host.Named("AndroidPopUp"));
	}

	[Fact]
	public void IOSMessageShowsAndReportsYesAndGoes()
	{
		MNDialogResult got = MNDialogResult.CLOSED;
		string shown = Captured.Output(() => MNIOSMessage.Create("Title", "Text", "Fine").OnComplete += r => got = r);
		Assert.Contains("[iOS popup] title: Title | message: Text | button: Fine", shown);
		host.RunScript("send IOSPopUp onPopUpCallBack 1\nwait 0.05");
		Assert.Equal(MNDialogResult.YES, got);
		Assert.Null(Host.Named("IOSPopUp"));
	}

	[Fact]
	public void WP8MessageReportsYesAndGoes()
	{
		MNDialogResult got = MNDialogResult.CLOSED;
		MNWP8Message.Create("Title", "Text").OnComplete += r => got = r;
		host.RunScript("send WP8Message onPopUpCallBack\nwait 0.05");
		Assert.Equal(MNDialogResult.YES, got);
		Assert.Null(Host.Named("WP8Message"));
	}

	[Fact]
	public void WP8DialogReportsYesOnOkAndNoOnCancelAndMobileNativeDialogHandsItOn()
	{
		MNDialogResult ok = MNDialogResult.CLOSED, cancel = MNDialogResult.CLOSED;
		MNWP8Dialog.Create("Title", "Text").OnComplete += r => ok = r;
		host.RunScript("send WP8Dialog OnOkDel\nwait 0.05");
		// Here MobileNativeDialog answers through a WP8Dialog, so OnCancelDel reaches its handler
		// as NO.
		new MobileNativeDialog("Title", "Text").OnComplete += r => cancel = r;
		host.RunScript("send WP8Dialog OnCancelDel\nwait 0.05");
		Assert.Equal(MNDialogResult.YES, ok);
		Assert.Equal(MNDialogResult.NO, cancel);
		Assert.Null(Host.Named("WP8Dialog"));
	}

	// ---- job 6 ----

	static string Png(int width, int height)
	{
		// Writes a 33-byte file with a fixed 16-byte header and each size as a big-endian 16-bit
		// value at bytes 18-19 and 22-23. For example, 300 is stored as 1 and 44, and only the low
		// 16 bits of a size are kept.
		byte[] b = new byte[33];
		new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(b, 0);
		b[18] = (byte)(width >> 8);
		b[19] = (byte)width;
		b[22] = (byte)(height >> 8);
		b[23] = (byte)height;
		string file = Path.Combine(Path.GetTempPath(), "screenstests.png");
		File.WriteAllBytes(file, b);
		return new Uri(file).AbsoluteUri;
	}

	static Texture2D Load(string url, Host host)
	{
		// Starts from a 1 by 1 texture, so a null result shows that OnLoad ran with null.
		Texture2D got = new Texture2D(1, 1);
		WWWTextureLoader loader = WWWTextureLoader.Create();
		loader.OnLoad += t => got = t;
		loader.LoadTexture(url);
		host.Run("wait 0.1");
		return got;
	}

	[Fact]
	public void WWWTextureLoaderLoadsAFileUrlsTexture()
	{
		Texture2D t = Load(Png(300, 260), host);
		Assert.Equal(300, t.width);
		Assert.Equal(260, t.height);
	}

	// ---- job 7 ----

	[Fact]
	public void IdsCountAcrossRunsRandomStringsAndSingletonsAreFoundOrMade()
	{
		string prefs = Path.GetTempFileName();
		// Only the fresh name is kept, so the host starts with no prefs file.
		File.Delete(prefs);
		host = new Host(prefs);
		Assert.Equal(1, SA_IdFactory.NextId);
		Assert.Equal(2, SA_IdFactory.NextId);
		// After the wait, a second Host on the same file goes on from 3.
		host.Run("wait 0.02");
		host = new Host(prefs);
		Assert.Equal(3, SA_IdFactory.NextId);
		Assert.Matches("^[A-Z0-9]{8}$", SA_IdFactory.RandomString);

		FoundSingleton found = new GameObject("found").AddComponent<FoundSingleton>();
		Assert.Same(found, FoundSingleton.Instance);
		MadeSingleton made = MadeSingleton.Instance;
		Assert.Equal("MadeSingleton", made.gameObject.name);
		Assert.Same(made, MadeSingleton.Instance);
		// After a new Host, Instance reads null rather than building another object.
		new Host();
		File.Delete(prefs);
		Assert.Null(MadeSingleton.Instance);
	}

	// ---- the rules the jobs rest on ----

	[Fact]
	public void AfterLevelCompleteTheFirstPickOnlyClearsTheFlag()
	{
		selectlevel.myLevelname = "LEVEL2";
		selectedBikeData.selectedbike = "none";
		selectedBikeData.cameFromLevelCompeter = true;
		Open("TruckSelection");
		// Just back from a completed level, the first tap only clears cameFromLevelCompeter; the
		// second tap picks the truck.
		host.Run("tap truck1");
		Assert.False(selectedBikeData.cameFromLevelCompeter);
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		host.Run("tap truck1");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Truck2IsPickedOnlyOnceTheShareButtonIsHidden()
	{
		selectedBikeData.cameFromLevelCompeter = false;
		selectedBikeData.selectedbike = "none";
		Open("TruckSelection");
		// Truck 2 is refused while Truck2UnLocked is unset. Once it is true, fbshare is hidden,
		// its tap opens nothing and truck 2 is picked.
		host.Run("tap truck2");
		Assert.Equal("none", selectedBikeData.selectedbike);
		PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
		Open("TruckSelection");
		Assert.False(Host.Named("fbshare").activeSelf);
		Assert.DoesNotContain("OpenURL", Captured.Output(() => host.Run("tap fbshare")));
		host.Run("tap truck2");
		Assert.Equal("truck2", selectedBikeData.selectedbike);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedTruckIsNotPicked()
	{
		selectedBikeData.cameFromLevelCompeter = false;
		selectedBikeData.selectedbike = "none";
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 7);
		Open("TruckSelection");
		// At 7 open levels Truck5UnLocked stays unset, whereas 8 set it in the TruckSelection
		// test; truck 4 is already open at 7.
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
		host.Run("tap truck5");
		Assert.Equal("none", selectedBikeData.selectedbike);
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		host.Run("tap truck4");
		Assert.Equal("truck4", selectedBikeData.selectedbike);
	}

	[Fact]
	public void TheHelpersExampleShowsEachLibraryPartWithoutAGameScene()
	{
		string said = Captured.Output(() => {
			// Runs the library example with a generated file and answers its three popups; it
			// loads no scene.
			Helpers.Run(host, Png(300, 260));
			host.RunScript("send AndroidPopUp onPopUpCallBack 0\nsend IOSPopUp onPopUpCallBack 1\nsend WP8Message onPopUpCallBack\nwait 0.05");
		});
		Assert.Contains("ids: 1, 2; random string: ", said);
		Assert.Contains("singleton: ExampleSingleton, the same on a second read: yes", said);
		Assert.Contains("texture: 300 by 260", said);
		Assert.Contains("AndroidPopUp answered: YES", said);
		Assert.Contains("IOSPopUp answered: YES", said);
		Assert.Contains("WP8Message answered: YES", said);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void SelectLevelKeepsSavedProgressAndRefusesAPickAboveLevelsUnlocked()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
		selectlevel.CurrentLevelNew = 1;
		Open("selectlevel");
		// Open keeps the saved count. Level 3, above it, is refused, and level 2 is picked with a
		// time limit of 150.
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		host.Run("tap level3");
		Assert.Equal(1, selectlevel.CurrentLevelNew);
		Assert.Equal("selectlevel", Application.loadedLevelName);
		host.Run("tap level2");
		Assert.Equal(2, selectlevel.CurrentLevelNew);
		Assert.Equal(150, selectlevel.MaximumTime);
	}

	[Fact]
	public void WWWTextureLoaderGivesNullOnAMissingFile()
	{
		string url = Png(4, 4).Replace("screenstests.png", "screenstests-missing.png");
		Assert.Null(Load(url, host));
	}

	[Fact]
	public void SingletonInstanceIsNullOnceDestroyed()
	{
		GoneSingleton one = GoneSingleton.Instance;
		Assert.NotNull(one);
		UnityEngine.Object.Destroy(one.gameObject);
		// Destroy takes effect at the end of the frame, so the check follows a short wait.
		host.Run("wait 0.05");
		Assert.Null(GoneSingleton.Instance);
		Assert.True(GoneSingleton.IsDestroyed);
	}
}
