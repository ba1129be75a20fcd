/*
 * Loads each LEVELn scene through a Host with the level, goods, time limit and truck the menu
 * would leave, then checks from outside what happens. It covers the truck's start, the drive,
 * brake and gear controls, the timer label, the camera views, falling goods, failing, pausing, the
 * destination, parking cones, stones and sparks. Chosen sets the statics, Load makes a fresh Host
 * and loads the scene before any frame runs, and Play also runs 0.1 s and returns
 * JControlledCar.mee. So a test can change state between Load and its first wait, as several do.
 */
using System;
using Example;
using UnityEngine;
using Xunit;

/// <summary>
/// The level scenes LEVELn with the chosen truck, driven through the host: start, driving, timer,
/// camera, goods, fail, pause, destination, parking and stones, sparks.
/// </summary>
public class LevelTests
{
	Host host;

	// The level, goods, time and truck as the menu leaves them for LEVELn.
	internal static void Chosen(int level, string truck)
	{
		selectlevel.CurrentLevelNew = level;
		// Per-level arrays are read at level - 1, so level 1 uses entry 0.
		selectlevel.goodscount = selectlevel.maxgoods[level - 1];
		selectlevel.MaximumTime = selectlevel.MaximumTimeArray[level - 1];
		selectlevel.myLevelname = "LEVEL" + level;
		selectedBikeData.selectedbike = truck;
		// DestinationWithTooFewGoodsFails leaves this set to true, so it is cleared for each new
		// scene.
		JControlledCar.finshpointnogoods = false;
	}

	// Loads LEVELn as the menu would leave it, before its first frame.
	void Load(int level, string truck)
	{
		Chosen(level, truck);
		host = new Host();
		host.Load("LEVEL" + level);
	}

	JControlledCar Play(int level, string truck)
	{
		Load(level, truck);
		host.Run("wait 0.1");
		return JControlledCar.mee;
	}

	string Printed(string script)
	{
		return Captured.Output(() => host.RunScript(script));
	}

	static bool Active(string name)
	{
		return Host.Named(name).activeInHierarchy;
	}

	/// <summary>
	/// With no truck chosen, truck5 is spawned at Playerpos, moved there before the first frame.
	/// Level 1 sets currentlevel to 1 and 14 goods, and only levelObjects_1 is active. The in-game
	/// ad prints in the first 0.1 s and the help key is written. The help text is still shown at
	/// 3.9 s and gone by 4.1 s.
	/// </summary>
	[Fact]
	public void StartMakesTheTruckAtPlayerposAndPlaysAtOnce()
	{
		JControlledCar.currentlevel = 0;
		MenuGUI_FT.NumberOfObjects = 0;
		Load(1, null);
		Host.Named("Playerpos").transform.position = new Vector3(3, 0, 5);
		string printed = Printed("wait 0.1");
		GameObject truck = Host.Named("truck5(Clone)");
		Assert.Equal(new Vector3(3, 0, 5), truck.transform.position);
		Assert.Equal(1, JControlledCar.currentlevel);
		Assert.True(Active("NewPlayareabtns") && Active("pause"));
		Assert.False(truck.rigidbody.isKinematic);
		Assert.Equal(14, MenuGUI_FT.NumberOfObjects);
		Assert.True(Active("levelObjects_1"));
		Assert.False(Active("levelObjects_2"));
		Assert.Contains("[Ads] would show the ad for page INGAME_page", printed);
		Assert.True(PlayerPrefs.HasKey(gameEnum.HelpText));
		host.Run("wait 3.8");
		Assert.True(Active("HelpTextNew"));
		host.Run("wait 0.2");
		Assert.False(Active("HelpTextNew"));
	}

	/// <summary>
	/// The key is set after Load but before the first frame, so the help text never shows.
	/// </summary>
	[Fact]
	public void HelpTextHidesAtOnceWhenSeenBefore()
	{
		Load(1, "truck2");
		PlayerPrefs.SetString(gameEnum.HelpText, "false");
		host.Run("wait 0.1");
		Assert.False(Active("HelpTextNew"));
	}

	/// <summary>
	/// With truck1, GDrivee gives gear 0, drag 0.5 and 3 × gears[0] on wheel 2, and releasing drops
	/// that to 0. A tap on the brake gives drag 5 and a half-grey tint. Holding it sets deAccelG
	/// and the BreakDown texture. Reverse selects gear 1. "key up down" presses the Up arrow and
	/// "key up up" releases it; Down drives wheel 3 with 3.5 × gears[1] and wheel 0 with nothing.
	/// </summary>
	[Fact]
	public void DriveAndReverseButtonsAndKeysDriveAndTheBrakeButtonBrakes()
	{
		JControlledCar car = Play(1, "truck1");
		host.RunScript("press GDrivee\nwait 0.3");
		Assert.Equal(0, car.CurrentGear);
		Assert.Equal(0.5f, car.rigidbody.drag);
		Assert.Equal(3 * car.gears[0], car.wheels[2].col.motorTorque);
		host.Run("release");
		Assert.Equal(0, car.wheels[2].col.motorTorque);
		host.Run("tap Gbrake");
		Assert.Equal(5f, car.rigidbody.drag);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), Host.Named("Gbrake").guiTexture.color);
		host.RunScript("press Gbrake\nwait 0.3");
		Assert.True(multitouch.deAccelG);
		Assert.Equal("BreakDown", Host.Named("Gbrake").guiTexture.texture.name);
		host.Run("release");
		host.Run("hold GReverse 0.3");
		Assert.Equal(1, car.CurrentGear);
		host.RunScript("key up down\nwait 0.1");
		Assert.Equal(3 * car.gears[0], car.wheels[2].col.motorTorque);
		host.RunScript("key up up\nkey down down\nwait 0.1");
		Assert.Equal(1, car.CurrentGear);
		Assert.Equal(3.5f * car.gears[1], car.wheels[3].col.motorTorque);
		Assert.Equal(0, car.wheels[0].col.motorTorque);
		host.Run("key down up");
		Assert.Equal(0, car.wheels[3].col.motorTorque);
	}

	/// <summary>
	/// rpm 1000 on every wheel while reversing shifts truck3 from gear 1 to 2. rpm 100 shifts back
	/// to 1. Drive and Reverse then swap between 0 and 1.
	/// </summary>
	[Fact]
	public void AutomaticGearsSwapWithTheDirectionAndShiftByMotorRpm()
	{
		JControlledCar car = Play(2, "truck3");
		foreach (WheelData w in car.wheels) {
			w.col.rpm = 1000;
		}
		host.Run("hold GReverse 0.2");
		Assert.Equal(2, car.CurrentGear);
		foreach (WheelData w in car.wheels) {
			w.col.rpm = 100;
		}
		host.Run("wait 0.1");
		Assert.Equal(1, car.CurrentGear);
		host.Run("hold GDrivee 0.2");
		Assert.Equal(0, car.CurrentGear);
		host.Run("hold GReverse 0.2");
		Assert.Equal(1, car.CurrentGear);
	}

	/// <summary>
	/// G turns automatic off, and PageUp and PageDown step 1 → 2 → 1. The 7 put on wheel 2 shows T
	/// clearing torque when it switches to front drive. R turns an upside-down truck upright (z 0)
	/// keeping its 30° heading, sets position y to 1 and stops it.
	/// </summary>
	[Fact]
	public void KeysShiftToggleAutomaticCycleTheDriveAndFlipBack()
	{
		JControlledCar car = Play(1, "truck1");
		host.Run("key G");
		Assert.False(car.automatic);
		host.Run("key PageUp");
		Assert.Equal(2, car.CurrentGear);
		host.Run("key PageDown");
		Assert.Equal(1, car.CurrentGear);
		car.wheels[2].col.motorTorque = 7;
		host.Run("key T");
		Assert.Equal(JWheelType.Front, car.wheelDrive);
		Assert.Equal(0, car.wheels[2].col.motorTorque);
		car.transform.rotation = Quaternion.Euler(0, 30, 180);
		car.rigidbody.velocity = new Vector3(1, 2, 3);
		host.Run("key R");
		Assert.Equal(0, car.transform.eulerAngles.z, 3);
		Assert.Equal(30, car.transform.eulerAngles.y, 3);
		Assert.Equal(1, car.transform.position.y, 3);
		Assert.Equal(Vector3.zero, car.rigidbody.velocity);
	}

	/// <summary>
	/// After 2.6 s the label reads "00:02" in white and timeseconds is 2, whole seconds. After a
	/// fail the label turns clear.
	/// </summary>
	[Fact]
	public void TimerShowsTheElapsedTimeWhiteWhilePlayingAndClearAfter()
	{
		Play(1, "truck2");
		host.Run("wait 2.5");
		GUI.Item label = GUI.Items.Find(i => i.Kind == "Label");
		Assert.Equal("00:02", label.text);
		Assert.Equal(Color.white, label.style.normal.textColor);
		Assert.Equal(2, JControlledCar.timeseconds);
		host.Run("collide truck2(Clone) ObstacleTrig");
		host.Run("wait 0.1");
		Assert.Equal(Color.clear, GUI.Items.Find(i => i.Kind == "Label").style.normal.textColor);
	}

	/// <summary>
	/// A dot product above 0.999 means the camera's forward is within about 2.6° of the direction
	/// to the truck object.
	/// </summary>
	static bool LooksAtTheTruck(Transform cam)
	{
		Vector3 toTruck = Host.Named("truck").transform.position - cam.position;
		return Vector3.Dot(cam.forward, toTruck.normalized) > 0.999f;
	}

	/// <summary>
	/// camsymbol steps camview to 3, then to 1, and the destination sets 4. Each view is checked by
	/// distance within 1 s: at least 5 units nearer topviewcamera, within 5 of CubeCamara, at least
	/// 20 nearer levelCompCam. Every view keeps looking at the truck.
	/// </summary>
	[Fact]
	public void CameraFollowsTheChosenTruckInViewsOneThreeAndFour()
	{
		Play(1, "truck2");
		Host.Named("truck2(Clone)").transform.position = new Vector3(10, 0, 10);
		Transform cam = Host.Named("Main Camera").transform;
		Vector3 top = Host.Named("topviewcamera").transform.position;
		float before = Vector3.Distance(cam.position, top);
		host.Run("tap camsymbol");
		Assert.Equal(3, JControlledCar.camview);
		host.Run("wait 1");
		Assert.True(Vector3.Distance(cam.position, top) < before - 5);
		Assert.True(LooksAtTheTruck(cam));
		host.Run("tap camsymbol");
		Assert.Equal(1, JControlledCar.camview);
		host.Run("wait 1");
		Assert.True(Vector3.Distance(cam.position, Host.Named("CubeCamara").transform.position) < 5);
		Assert.True(LooksAtTheTruck(cam));
		Vector3 end = Host.Named("levelCompCam").transform.position;
		before = Vector3.Distance(cam.position, end);
		host.Run("trigger truck2(Clone) Destination");
		host.Run("wait 1");
		Assert.Equal(4, JControlledCar.camview);
		Assert.True(Vector3.Distance(cam.position, end) < before - 20);
		Assert.True(LooksAtTheTruck(cam));
	}

	/// <summary>
	/// While paused and after a fail, the GUI draws no button, so the camera view cannot change
	/// there.
	/// </summary>
	[Fact]
	public void CameraButtonIsGoneWhilePausedAndAfterAFail()
	{
		Play(1, "truck1");
		host.Run("tap camsymbol");
		host.Run("tap pause");
		host.Run("wait 0.6");
		Assert.Equal(1, JControlledCar.camview);
		Assert.DoesNotContain(GUI.Items, i => i.Kind == "Button");
		host.Run("tap Btn_Close");
		host.Run("collide truck1(Clone) ObstacleTrig");
		host.Run("wait 0.1");
		Assert.DoesNotContain(GUI.Items, i => i.Kind == "Button");
	}

	/// <summary>
	/// A good that hits the ground lowers the count from 14 to 13 and plays its sound. The good is
	/// removed between 2.0 s and 2.2 s after the hit, without failing the level.
	/// </summary>
	[Fact]
	public void AGoodThatFallsOffGoesAndCountsDown()
	{
		Play(1, "truck1");
		host.Run("collide good1 ground");
		Assert.Equal(13, MenuGUI_FT.NumberOfObjects);
		Assert.True(Host.Named("ObjectSound").audio.isPlaying);
		host.Run("wait 1.9");
		Assert.NotNull(Host.Named("good1"));
		host.Run("wait 0.2");
		Assert.Null(Host.Named("good1"));
		Assert.False(JControlledCar.levelfail);
	}

	/// <summary>
	/// Losing four of level 5's goods keeps the level going, but the fifth fails it and opens the
	/// fail page. A goodscount of 0 set before the first frame fails level 2 at once.
	/// </summary>
	[Fact]
	public void BelowHalfTheGoodsOrNoGoodscountTheLevelFails()
	{
		Play(5, "truck1");
		for (int i = 1; i <= 4; i++) {
			host.Run("collide good" + i + " ground");
		}
		Assert.False(JControlledCar.levelfail);
		host.Run("collide good5 ground");
		Assert.True(JControlledCar.levelfail);
		Assert.True(Active("levelfailpage"));

		Load(2, "truck1");
		selectlevel.goodscount = 0;
		host.Run("wait 0.1");
		Assert.True(JControlledCar.levelfail);
		Assert.True(Active("levelfailpage"));
	}

	/// <summary>
	/// An obstacle hit shows the fail page, hides the controls, plays the fail sound, silences the
	/// engine and camera, and freezes time. The fail ad prints only between 0.3 s and 0.5 s after.
	/// The 1 and 1 set before let Replay show it restoring level 3's 8 goods and 130 s. It then
	/// reaches LEVEL3 through Loading within 1.1 s.
	/// </summary>
	[Fact]
	public void AnObstacleFailsTheLevelAndReplayReloadsIt()
	{
		Play(3, "truck3");
		AudioSource engine = Host.Named("truck3(Clone)").audio;
		Assert.True(engine.isPlaying);
		selectlevel.goodscount = 1;
		selectlevel.MaximumTime = 1;
		string printed = Printed("collide truck3(Clone) ObstacleTrig\nwait 0.3");
		Assert.True(Active("levelfailpage"));
		Assert.False(Active("NewPlayareabtns"));
		Assert.True(Host.Named("Sound_LevalFail").audio.isPlaying);
		Assert.False(engine.isPlaying || Host.Named("Main Camera").audio.isPlaying);
		Assert.DoesNotContain("LEVELFAIL_page", printed);
		Assert.Contains("[Ads] would show the ad for page LEVELFAIL_page", Printed("wait 0.2"));
		Assert.Equal(0, Time.timeScale);
		AudioSource button = Host.Named("ButtonSound").audio;
		host.Run("tap replay");
		Assert.True(button.isPlaying);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(8, selectlevel.goodscount);
		Assert.Equal(130, selectlevel.MaximumTime);
		Assert.Equal("Loading", Application.loadedLevelName);
		host.Run("wait 1.1");
		Assert.Equal("LEVEL3", Application.loadedLevelName);
	}

	/// <summary>
	/// A trigger fails the level just as a collision does. Home goes through Loading to the menu
	/// and restores time scale 1.
	/// </summary>
	[Fact]
	public void ObstacleTriggerFailsAndTheFailPageGoesHomeOrToMoreGames()
	{
		Play(1, "truck4");
		host.Run("trigger truck4(Clone) ObstacleTrig");
		Assert.True(JControlledCar.levelfail);
		host.Run("wait 0.5");
		string printed = Printed("tap mgamesbtn");
		Assert.Contains("[Ads] would open the more games page", printed);
		Assert.True(Host.Named("ButtonSound").audio.isPlaying);
		host.Run("tap homebtn");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Menu_TrainSim", Loading.levelName);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// The pause screen appears between 0.4 s and 0.6 s after the tap, with time and volume at 0
	/// and a fact texture from Facts. Close undoes all three and returns to play.
	/// </summary>
	[Fact]
	public void PauseOpensAFactFreezesAndMutesAndCloseResumes()
	{
		Play(1, "truck5");
		host.Run("tap pause");
		host.Run("wait 0.4");
		Assert.False(Active("PauseScreen"));
		host.Run("wait 0.2");
		Assert.True(Active("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		GUI_Pause pause = GUI_Pause.myScript;
		Assert.Contains(pause.Fact.texture, pause.Facts);
		host.Run("tap Btn_Close");
		Assert.False(Active("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(JControlledCar.Is_PlayGUI);
	}

	/// <summary>
	/// Sound toggles off with its off texture. Reply loads myLevelname itself, set to LEVEL2 to
	/// show that, and keeps volume 0 because sound is off. Home from pause loads the menu directly,
	/// not through Loading.
	/// </summary>
	[Fact]
	public void PauseSoundMoreGamesReplayAndHome()
	{
		MenuGUI_FT.Sound = true;
		Play(1, "truck5");
		host.Run("tap pause");
		host.Run("wait 0.6");
		host.Run("tap Btn_Sound");
		Assert.False(MenuGUI_FT.Sound);
		Assert.Equal("Sound_OffTex", Host.Named("Btn_Sound").guiTexture.texture.name);
		Assert.Contains("[Ads] would open the more games page", Printed("tap Btn_Mg"));
		selectlevel.myLevelname = "LEVEL2";
		host.Run("tap Btn_Reply");
		Assert.Equal("LEVEL2", Application.loadedLevelName);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);

		Play(1, "truck5");
		host.Run("tap pause");
		host.Run("wait 0.6");
		host.Run("tap Btn_Home");
		Assert.Equal("Menu_TrainSim", Application.loadedLevelName);
	}

	/// <summary>
	/// With exactly level 1's minimum goods, the destination switches to view 4, plays the station
	/// sound, silences the engine and camera, and sets the far clip to 250. The scene is still
	/// LEVEL1 at 2.2 s and levelcomplete by 2.4 s.
	/// </summary>
	[Fact]
	public void DestinationStopsTheTruckAndCompletesTheLevel()
	{
		Play(1, "truck4");
		AudioSource engine = Host.Named("truck4(Clone)").audio;
		Assert.True(engine.isPlaying);
		selectlevel.goodscount = selectlevel.mingoods[0];
		host.Run("trigger truck4(Clone) Destination");
		Assert.Equal(4, JControlledCar.camview);
		Assert.True(Host.Named("StationSound").audio.isPlaying);
		Assert.False(engine.isPlaying || Host.Named("Main Camera").audio.isPlaying);
		Assert.Equal(250, Host.Named("Main Camera").camera.farClipPlane);
		host.Run("wait 2.1");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		host.Run("wait 0.2");
		Assert.Equal("levelcomplete", Application.loadedLevelName);
	}

	/// <summary>
	/// One good below level 3's minimum leads to the levelfail scene instead, with
	/// finshpointnogoods set.
	/// </summary>
	[Fact]
	public void DestinationWithTooFewGoodsFails()
	{
		Play(3, "truck1");
		selectlevel.goodscount = selectlevel.mingoods[2] - 1;
		host.Run("trigger truck1(Clone) Destination");
		host.Run("wait 2.3");
		Assert.Equal("levelfail", Application.loadedLevelName);
		Assert.True(JControlledCar.finshpointnogoods);
	}

	/// <summary>
	/// Level 15's destination goes to Gamewin rather than levelcomplete.
	/// </summary>
	[Fact]
	public void DestinationOfLevelFifteenWinsTheGame()
	{
		Play(15, "truck1");
		host.Run("trigger truck1(Clone) Destination");
		host.Run("wait 2.3");
		Assert.Equal("Gamewin", Application.loadedLevelName);
	}

	/// <summary>
	/// On level 5, Park1 switches to view 3 and hides both cones. A second hit prints no exception.
	/// The stone trigger shows only fallingstone and destroys itself, so it fires once.
	/// </summary>
	[Fact]
	public void ParkingHidesTheConesOnceAndAStoneTriggerDropsItsStoneOnce()
	{
		Play(5, "truck2");
		host.Run("collide truck2(Clone) Park1");
		Assert.Equal(3, JControlledCar.camview);
		Assert.False(Active("Park2_Cone") || Active("Park2_Cone1"));
		string printed = Printed("collide truck2(Clone) Park1\nwait 0.1");
		Assert.DoesNotContain("Exception", printed);
		host.Run("trigger truck2(Clone) stonehitter");
		host.Run("wait 0.1");
		Assert.True(Active("fallingstone"));
		Assert.False(Active("fallingstone1"));
		Assert.Null(Host.Named("stonehitter"));
	}

	/// <summary>
	/// Level 10 hides the cones one per parking spot, Park2 also hiding itself. On level 3 neither
	/// spot hides any cone, yet view 3 is still set.
	/// </summary>
	[Fact]
	public void ConesGoByLevel()
	{
		Play(10, "truck1");
		host.Run("collide truck1(Clone) Park1");
		Assert.False(Active("Park2_Cone"));
		Assert.True(Active("Park2_Cone1"));
		host.Run("collide truck1(Clone) Park2");
		Assert.False(Active("Park2_Cone1") || Active("Park2"));

		Play(3, "truck1");
		host.Run("collide truck1(Clone) Park1");
		host.Run("collide truck1(Clone) Park2");
		Assert.True(Active("Park2_Cone") && Active("Park2_Cone1"));
		Assert.Equal(3, JControlledCar.camview);
	}

	/// <summary>
	/// A hit with the extra argument 2 spawns a spark at the ground's position, emitting 40, and
	/// the spark is removed by 1.6 s. Setting OnlyDeactivate on the registered spark prefab changes
	/// later clones: the next one stays in the scene, inactive.
	/// </summary>
	[Fact]
	public void AHitOnTheBodyMakesSparksThatGoWhenDone()
	{
		Play(1, "truck1");
		host.Run("collide truck1(Clone) ground 2");
		GameObject spark = Host.Named("spark(Clone)");
		Assert.Equal(Host.Named("ground").transform.position, spark.transform.position);
		Assert.Equal(40, spark.particleEmitter.minEmission, 3);
		Assert.Equal(40, spark.particleEmitter.maxEmission, 3);
		Assert.True(spark.particleEmitter.emit);
		host.Run("wait 1.6");
		Assert.Null(Host.Named("spark(Clone)"));

		((GameObject)Resources.Load("spark")).GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		host.Run("collide truck1(Clone) ground 2");
		host.Run("wait 1.6");
		Assert.False(Host.Named("spark(Clone)").activeSelf);
	}
}
