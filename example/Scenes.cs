// The scenes of the build, made in code as the Unity editor would have saved them: each builder
// makes the objects that the scene's scripts find by name or take in their public fields.
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Build picks one builder by scene name, and each builder makes the scene's objects with the
	/// helpers below and wires them into the public fields of the scripts it adds. The static cell
	/// counter is the one piece of state the helpers share while a scene is built.
	/// </summary>
	public static class Scenes
	{
		// GUITextures are laid out on a grid of 10 by 8 cells, from the top left, one cell each, so
		// that no two of a scene overlap: on the 1280 by 800 design page a cell is 128 by 100 pixels
		// and a texture 100 by 60, both scaled to the screen.
		static int cell;

		/// <summary>
		/// Engine.SceneBuilder: builds the named scene, or prints that it is not in the build.
		/// </summary>
		public static void Build(string name)
		{
			// Each scene's GUITextures start again at the top-left cell. Without this reset, a
			// second scene would carry on from the last scene's count and lay its textures out
			// further down the grid.
			cell = 0;
			// The art is registered on every build, before the name is even checked, so it is
			// there whichever scene loads first.
			RegisterArt();
			int level;
			// "menu" is another name for the same builder, so it gives the same scene.
			if (name == "Menu_TrainSim" || name == "menu") {
				Menu();
			} else if (name == "selectlevel") {
				SelectLevel();
			} else if (name == "TruckSelection") {
				TruckSelection();
			} else if (name == "Loading") {
				LoadingScreen();
			} else if (name.StartsWith("LEVEL") && int.TryParse(name.Substring(5), out level) && level >= 1 && level <= 15 && name == "LEVEL" + level) {
				Level(level);
			} else if (name == "levelcomplete") {
				LevelComplete();
			} else if (name == "levelfail" || name == "Gamewin") {
				// These scenes hold no script.
			} else {
				// Returning here means only scenes that were actually built get the "scene:" line
				// below.
				System.Console.WriteLine(name + ": not in the build");
				return;
			}
			System.Console.WriteLine("scene: " + name);
		}

		// ---- helpers: what a component's public fields name ----

		static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			// The position is set after the parent, so x, y and z are world coordinates even for a
			// child, not offsets from its parent.
			GameObject go = new GameObject(name);
			if (parent != null) {
				go.transform.parent = parent.transform;
			}
			go.transform.position = new Vector3(x, y, z);
			return go;
		}

		/// <summary>
		/// The default size of 100 by 60 is the texture size on the design page that the grid
		/// comment describes.
		/// </summary>
		static Texture2D Tex(string name, int width = 100, int height = 60)
		{
			Texture2D t = new Texture2D(width, height);
			t.name = name;
			return t;
		}

		/// <summary>
		/// Each texture is named with its index: Texs("Facts", 15) gives Facts[0] up to Facts[14].
		/// </summary>
		static Texture2D[] Texs(string name, int count)
		{
			Texture2D[] t = new Texture2D[count];
			for (int i = 0; i < count; i++) {
				t[i] = Tex(name + "[" + i + "]");
			}
			return t;
		}

		/// <summary>
		/// A GUITexture with a blank texture named after it, in a grid cell of its own, sized by its
		/// pixel inset at scale 0. A hidden one starts as the out tweens leave it: clear, scale -0.02.
		/// </summary>
		static GUITexture Gui(string name, GameObject parent = null, bool hidden = false)
		{
			// Positions are screen fractions with the origin at the bottom left, and rows are
			// counted down from the top. The margins of 14 and 20 centre a 100 by 60 texture in a
			// 128 by 100 cell. For cell 0: x = 14/1280 ≈ 0.011 and y = 720/800 = 0.9. For cell 13
			// (column 3, row 1): x = 398/1280 ≈ 0.311 and y = 620/800 = 0.775.
			GameObject go = Obj(name, parent, (cell % 10 * 128 + 14) / 1280f, (800 - (cell / 10 + 1) * 100 + 20) / 800f);
			cell++;
			GUITexture g = go.AddComponent<GUITexture>();
			g.texture = Tex(name);
			// The inset scales the design size to the real screen. On a 640 by 400 screen, a 100
			// by 60 texture becomes 50 by 30 pixels.
			g.pixelInset = new Rect(0, 0, Screen.width * g.texture.width / 1280f, Screen.height * g.texture.height / 800f);
			go.transform.localScale = hidden ? new Vector3(-0.02f, -0.02f, 1) : new Vector3(0, 0, 1);
			if (hidden) {
				// The colour keeps the 0.5 grey tint, and only alpha is set to 0.
				g.color = new Color(0.5f, 0.5f, 0.5f, 0);
			}
			return g;
		}

		static GUITexture Hidden(string name, GameObject parent = null)
		{
			return Gui(name, parent, true);
		}

		/// <summary>
		/// Every element takes a grid cell of its own and gets an indexed name, and hidden applies
		/// to all of them alike.
		/// </summary>
		static GUITexture[] Guis(string name, int count, bool hidden)
		{
			GUITexture[] g = new GUITexture[count];
			for (int i = 0; i < count; i++) {
				g[i] = Gui(name + "[" + i + "]", null, hidden);
			}
			return g;
		}

		/// <summary>
		/// Only an AudioSource is added here; no clip is set on it.
		/// </summary>
		static GameObject Sound(string name)
		{
			GameObject go = Obj(name);
			go.AddComponent<AudioSource>();
			return go;
		}

		/// <summary>
		/// size gives the box's extent along x, y and z. Set trigger to true for the areas that
		/// scripts meet through OnTriggerEnter rather than OnCollisionEnter.
		/// </summary>
		static Collider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
		{
			Collider c = go.AddComponent<Collider>();
			c.size = new Vector3(sx, sy, sz);
			c.isTrigger = trigger;
			return c;
		}

		/// <summary>
		/// The MainCamera tag is what lets Camera.main find this camera, and Host.ScreenPoint uses
		/// Camera.main to place world objects on the screen. The pitch is a rotation about x, in
		/// degrees.
		/// </summary>
		static GameObject MainCamera(float x, float y, float z, float pitch = 0)
		{
			GameObject cam = Obj("Main Camera", null, x, y, z);
			cam.tag = "MainCamera";
			cam.transform.rotation = Quaternion.Euler(pitch, 0, 0);
			cam.AddComponent<Camera>();
			cam.AddComponent<AudioSource>();
			return cam;
		}

		/// <summary>
		/// Menu, Level and LevelComplete each call this, so those three scenes each hold one
		/// gameConfigs object.
		/// </summary>
		static void AdService()
		{
			Obj("gameConfigs").AddComponent<gameConfigs>();
		}

		/// <summary>
		/// The art that the code loads by name: blank placeholders.
		/// </summary>
		static void RegisterArt()
		{
			Resources.Register("playUnlockBtn", Tex("playUnlockBtn"));
			Resources.Register("playLockedBtn", Tex("playLockedBtn"));
			// This registers Train1 to Train5 and LockInfo1 to LockInfo5.
			for (int i = 1; i <= 5; i++) {
				Resources.Register("Train" + i, Tex("Train" + i));
				Resources.Register("LockInfo" + i, Tex("LockInfo" + i));
			}
			Font font = new Font();
			font.name = "Allstar4";
			Resources.Register("Allstar4", font);
		}

		// ---- Menu_TrainSim: menu, settings, store, level and truck selection pages ----

		static void Menu()
		{
			// The camera starts at the same place as CamAt_Menu, (0, 5, -20). CamAt_SL and
			// CamAt_ST stand 40 and 80 units further along x.
			GameObject cam = MainCamera(0, 5, -20);
			AdService();
			OBMENOInApps apps = Obj("InApps").AddComponent<OBMENOInApps>();
			// There are nine SKUs, at indices 0 to 8.
			apps.allSkus = new string[] { "sku_no_ads", "sku_unlock_levels", "sku_unlock_trucks", "sku_unlock_all",
				"sku_4", "sku_5", "sku_6", "sku_7", "sku_8" };
			apps.key = "billing-public-key";
			apps.gameObject.AddComponent<OBMENOInAppManager>();

			MenuGUI_FT m = Obj("MenuGUI").AddComponent<MenuGUI_FT>();
			// The page saved with the scene: none, until the intro's last tween names it "menu".
			m.IamIn = "";
			m.MyGameCam = cam;
			m.CamAt_Menu = Obj("CamAt_Menu", null, 0, 5, -20);
			m.CamAt_SL = Obj("CamAt_SL", null, 40, 5, -20);
			m.CamAt_ST = Obj("CamAt_ST", null, 80, 5, -20);
			m.button_Sound = Sound("button_Sound");
			m.mainRoad1 = Obj("mainRoad1", null, 0, 0, 0);
			m.mainRoad2 = Obj("mainRoad2", null, 546, 0, 0);
			m.Sound_Off_Texture = Tex("Sound_Off_Texture");
			m.Sound_On_Texture = Tex("Sound_On_Texture");
			m.Trucks = new GameObject[5];
			for (int i = 0; i < 5; i++) {
				// The five trucks stand 3 units apart, at x = 74, 77, 80, 83 and 86.
				m.Trucks[i] = Obj("Trucks[" + i + "]", null, 74 + 3 * i, 0, 0);
			}
			// The wheel is a child of Trucks[0], at world position (74, 0, 1).
			Obj("wheel", m.Trucks[0], 74, 0, 1).AddComponent<rotateMe>();
			Obj("windmill", null, -10, 8, 10).AddComponent<rotateMe1>();

			m.TrainTitle = Hidden("TrainTitle");
			m.menuShade = Hidden("menuShade");
			m.Btn_Play = Hidden("Btn_Play");
			m.Btn_Store = Hidden("Btn_Store");
			m.Btn_Mg = Hidden("Btn_Mg");
			m.Btn_Mg.gameObject.AddComponent<moreGamesScript>();
			m.Btn_RateUs = Hidden("Btn_RateUs");
			m.Btn_RemoveAds = Hidden("Btn_RemoveAds");

			m.Ttl_Settings = Hidden("Ttl_Settings");
			m.Panel_Settings = Hidden("Panel_Settings");
			m.settingsEyes = Hidden("settingsEyes");
			m.Btn_Home_Set = Hidden("Btn_Home_Set");
			m.Btn_Mg_Set = Hidden("Btn_Mg_Set");
			m.Btn_Sound = Hidden("Btn_Sound");
			Sound_RS rs = m.Btn_Sound.gameObject.AddComponent<Sound_RS>();
			// Sound_RS is given the same two Texture2D objects that MenuGUI_FT holds, so both
			// scripts swap between the very same textures.
			rs.Sound_Off_Texture = m.Sound_Off_Texture;
			rs.Sound_On_Texture = m.Sound_On_Texture;

			m.Ttl_Store = Hidden("Ttl_Store");
			m.Panel_No_Ads = Hidden("Panel_No_Ads");
			m.Panel_Unlock_All = Hidden("Panel_Unlock_All");
			m.Panel_Unlock_Vehicles = Hidden("Panel_Unlock_Vehicles");
			m.storeEyes1 = Hidden("storeEyes1");
			m.storeEyes2 = Hidden("storeEyes2");
			m.storeEyes3 = Hidden("storeEyes3");
			m.Btn_Home_Store = Hidden("Btn_Home_Store");
			m.Btn_Mg_Store = Hidden("Btn_Mg_Store");
			m.Btn_Buy_NoAds = Hidden("Btn_Buy_NoAds");
			m.Btn_Buy_UnLckAlVec = Hidden("Btn_Buy_UnLckAlVec");
			m.Btn_Buy_UnLckAll = Hidden("Btn_Buy_UnLckAll");
			// The store's three buy buttons, in the order the page brings them in.
			Store_Integer store = Obj("Store").AddComponent<Store_Integer>();
			// The store's fields take the same GUITextures that MenuGUI_FT holds, so the store and
			// the menu act on the same objects.
			store.Btn_Buy_NoAds = m.Btn_Buy_NoAds;
			store.Btn_Buy_UnLckAllLevels = m.Btn_Buy_UnLckAlVec;
			store.Btn_Buy_UnLckLvlnTrucks = m.Btn_Buy_UnLckAll;

			m.Ttl_SL = Hidden("Ttl_SL");
			// The 12 level buttons start hidden, while their 12 locks (LevelsLock[0] to [11])
			// start visible at scale 0.
			m.Levels = Guis("Levels", 12, true);
			m.LevelsLock = Guis("LevelsLock", 12, false);
			m.Btn_Next_SL = Hidden("Btn_Next_SL");
			m.Btn_Back_SL = Hidden("Btn_Back_SL");
			m.Btn_Home_SL = Hidden("Btn_Home_SL");
			m.Btn_Mg_SL = Hidden("Btn_Mg_SL");
			m.Btn_UnlockAllLevels = Hidden("Btn_UnlockAllLevels");

			m.Ttl_Ts = Hidden("Ttl_Ts");
			m.Btn_Next_Ts = Hidden("Btn_Next_Ts");
			m.Btn_Back_Ts = Hidden("Btn_Back_Ts");
			m.Btn_UnlockAllTrains = Hidden("Btn_UnlockAllTrains");
			m.Btn_Home_Ts = Hidden("Btn_Home_Ts");
			m.TrainName_Ts = Hidden("TrainName_Ts");
			m.TruckPlayBtn = Hidden("TruckPlayBtn");
			m.TrainLockInfo = Hidden("TrainLockInfo");
			m.TruckLocks = Guis("TruckLocks", 5, false);

			// The title starts visible. testJust gets four frame textures, Ttl2015_Frames[0] to
			// [3].
			GUITexture title2015 = Gui("Title_2015");
			testJust frames = title2015.gameObject.AddComponent<testJust>();
			frames.Title_2015 = title2015;
			frames.Ttl2015_Frames = Texs("Ttl2015_Frames", 4);
		}

		// ---- selectlevel: levels picked by raycast, home, next and prev ----

		static void SelectLevel()
		{
			MainCamera(0, 0, 0);
			selectlevel s = Obj("selectlevel").AddComponent<selectlevel>();
			s.Bikes = Obj("Bikes");
			// Three levels in view at a time, above the next and prev buttons' line of sight; each
			// step of Bikes (30 units) brings the next three.
			for (int i = 1; i <= 15; i++) {
				// Level i stands at x = -10 + (i - 1) * 10, so level1 is at -10, level2 at 0,
				// level3 at 10 and level4 at 20. Every level is a child of Bikes.
				GameObject level = Obj("level" + i, s.Bikes, -10 + (i - 1) * 10, 4, 15);
				Box(level, 3, 3, 1);
				if (i > 1) {
					// Level1 never gets a lock. Each other lock shares its level's x but stands at
					// z 14.5, half a unit nearer the camera than the level.
					Obj("lock" + i, level, level.transform.position.x, 4, 14.5f);
				}
			}
			Gui("home");
			Gui("title");
			// next and prev are button styles whose only content is a background texture.
			s.next = new GUIStyle();
			s.next.normal.background = Tex("next");
			s.prev = new GUIStyle();
			s.prev.normal.background = Tex("prev");
			s.selectedOverColor = Color.white;
		}

		// ---- TruckSelection: the trucks, orbited by the camera ----

		static void TruckSelection()
		{
			GameObject target = Obj("target", null, 0, 0, 12);
			GameObject cam = MainCamera(0, 0, 0, 15);
			CameraTouchMovementControlMenu orbit = cam.AddComponent<CameraTouchMovementControlMenu>();
			orbit.target = target.transform;
			orbit.distance = 12;
			// The camera is placed distance 12 back along its own view, pitched 15°. Rotating (0,
			// 0, -12) by 15° about x gives about (0, 3.11, -11.59), so the camera sits near (0,
			// 3.11, 0.41), 12 units from the target, matching orbit.distance.
			cam.transform.position = target.transform.position + cam.transform.rotation * new Vector3(0, 0, -12);

			Obj("selectedBikeData").AddComponent<selectedBikeData>();
			for (int i = 1; i <= 5; i++) {
				// Truck i stands at x = (i - 3) * 3, so truck1 to truck5 are at -6, -3, 0, 3 and
				// 6, all at z 12.
				Box(Obj("truck" + i, null, (i - 3) * 3, 0, 12), 2.5f, 2, 4);
			}
			// The unlock signs float above the trucks, where a finger can orbit without picking one.
			Obj("basecircle", null, 0, -1.5f, 12);
			Obj("5Unlock", null, -3, 3, 12);
			Obj("7Unlock", null, 0, 3, 12);
			Obj("8Unlock", null, 3, 3, 12);
			Obj("9Unlock", null, 6, 3, 12);
			Gui("fbshare");
			// For i = 3 to 7, this makes the GUITextures truck3lock to truck7lock and the objects
			// L3 to L7, which stand at x = -6 to 6, 2.5 units up.
			for (int i = 3; i <= 7; i++) {
				Gui("truck" + i + "lock");
				Obj("L" + i, null, (i - 5) * 3, 2.5f, 12);
			}
		}

		// ---- Loading ----

		static void LoadingScreen()
		{
			MainCamera(0, 0, 0);
			Loading loading = Obj("Loading").AddComponent<Loading>();
			loading.LoadingTexture = Gui("LoadingTexture");
			loading.wheelTexture = Tex("wheelTexture");
			loadRotater rotater = Obj("loadRotater").AddComponent<loadRotater>();
			rotater.bg = Gui("bg").gameObject;
			rotater.loadingTxt = Obj("loadingTxt").AddComponent<TextMesh>();
		}

		// ---- LEVEL1 to LEVEL15 ----

		static void Level(int n)
		{
			// The starting position is the same as follow.relCameraPos, (0, 6, -12).
			GameObject cam = MainCamera(0, 6, -12);
			AdService();
			newsmoothfollow follow = cam.AddComponent<newsmoothfollow>();
			follow.relCameraPos = new Vector3(0, 6, -12);
			follow.heightDamping = 2;
			follow.rotationDamping = 3;
			follow.HelpTextNew = Gui("HelpTextNew").gameObject;
			Gui("timerpatch");

			GameObject playerpos = Obj("Playerpos", null, 0, 0, 0);
			Obj("CubeCamara", null, 0, 6, -12);
			Obj("topviewcamera", null, 0, 25, 0);
			Obj("levelCompCam", null, 8, 4, 95);
			Obj("standby");
			Obj("Blast Prefab");
			Sound("Sound_LevalFail");
			Sound("StationSound");
			Sound("ButtonSound");
			Sound("ObjectSound");
			Obj("bats", null, 0, 10, 0).AddComponent<myBatsPos>().camFollow = cam;

			// The four fail-page textures are children of levelfailpage. The pause texture stays
			// at the root.
			GameObject failPage = Obj("levelfailpage");
			Gui("levelfailbg", failPage);
			Gui("replay", failPage);
			Gui("homebtn", failPage);
			Gui("mgamesbtn", failPage);
			Gui("pause");

			GUI_Pause pause = Obj("PauseScreen").AddComponent<GUI_Pause>();
			GameObject pauseScreen = pause.gameObject;
			pause.Ttl_Pause = Gui("Ttl_Pause", pauseScreen);
			pause.Panel_Pause = Gui("Panel_Pause", pauseScreen);
			pause.Btn_Sound = Gui("Btn_Sound", pauseScreen);
			pause.Btn_Close = Gui("Btn_Close", pauseScreen);
			pause.Btn_Mg = Gui("Btn_Mg", pauseScreen);
			pause.Btn_Home = Gui("Btn_Home", pauseScreen);
			pause.Btn_Reply = Gui("Btn_Reply", pauseScreen);
			pause.Fact = Gui("Fact", pauseScreen);
			pause.Facts = Texs("Facts", 15);
			pause.Sound_OnTex = Tex("Sound_OnTex");
			pause.Sound_OffTex = Tex("Sound_OffTex");

			PlayAreaGUI playArea = Obj("PlayArea_GUI").AddComponent<PlayAreaGUI>();
			playArea.Texture_Park = Gui("Texture_Park", playArea.gameObject);

			multitouch touch = Obj("NewPlayareabtns").AddComponent<multitouch>();
			touch.Gbrake = Gui("Gbrake", touch.gameObject);
			touch.GDrivee = Gui("GDrivee", touch.gameObject);
			touch.GReverse = Gui("GReverse", touch.gameObject);
			touch.AccelDown = Tex("AccelDown");
			touch.AccelUp = Tex("AccelUp");
			touch.BreakDown = Tex("BreakDown");
			touch.BreakUp = Tex("BreakUp");
			touch.ReverseDown = Tex("ReverseDown");
			touch.ReverseUp = Tex("ReverseUp");

			objectToLoad toLoad = Obj("objectToLoad").AddComponent<objectToLoad>();
			// The 12 sets are inactive children of objectToLoad at z 50. Fields levelObjects_1 to
			// levelObjects_12 take sets[0] to sets[11].
			GameObject[] sets = new GameObject[12];
			for (int i = 0; i < 12; i++) {
				sets[i] = Obj("levelObjects_" + (i + 1), toLoad.gameObject, 0, 0, 50);
				sets[i].SetActive(false);
			}
			toLoad.levelObjects_1 = sets[0];
			toLoad.levelObjects_2 = sets[1];
			toLoad.levelObjects_3 = sets[2];
			toLoad.levelObjects_4 = sets[3];
			toLoad.levelObjects_5 = sets[4];
			toLoad.levelObjects_6 = sets[5];
			toLoad.levelObjects_7 = sets[6];
			toLoad.levelObjects_8 = sets[7];
			toLoad.levelObjects_9 = sets[8];
			toLoad.levelObjects_10 = sets[9];
			toLoad.levelObjects_11 = sets[10];
			toLoad.levelObjects_12 = sets[11];

			// What the truck meets on the road.
			GameObject ground = Obj("ground", null, 0, -1, 50);
			ground.tag = "baseTrigger";
			// The ground box, 100 by 0.5 by 200 centred at z 50, reaches from z -50 to 150, so
			// Destination (z 100) and every park and stone stand within its length.
			Box(ground, 100, 0.5f, 200);
			Box(Obj("Destination", null, 0, 0, 100), 10, 5, 2, true);
			Box(Obj("Park1", null, 10, 0, 60), 4, 2, 6);
			Box(Obj("Park2", null, -10, 0, 70), 4, 2, 6);
			Obj("Park2_Cone", null, -8, 0, 70);
			Obj("Park2_Cone1", null, -12, 0, 70);
			GameObject obstacle = Obj("ObstacleTrig", null, 0, 0, 40);
			obstacle.tag = "ObstacleTrig";
			Box(obstacle, 4, 2, 2);
			GameObject[] stones = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				// The suffix yields stonehitter, stonehitter1 and stonehitter2, at z 20, 30 and
				// 40. Their stones, fallingstone to fallingstone2, hang 10 units up at z 25, 35
				// and 45 and start inactive.
				string suffix = i == 0 ? "" : "" + i;
				Box(Obj("stonehitter" + suffix, null, 0, 0, 20 + 10 * i), 8, 4, 1, true);
				stones[i] = Obj("fallingstone" + suffix, null, 3, 10, 25 + 10 * i);
				Box(stones[i], 2, 2, 2);
				stones[i].AddComponent<Rigidbody>();
				stones[i].SetActive(false);
			}

			// The goods on the truck's bed, as many as the level counts.
			int goods = n <= MenuGUI_FT.LevelObjectsArray.Length ? MenuGUI_FT.LevelObjectsArray[n - 1] : 10;
			for (int i = 1; i <= goods; i++) {
				// The goods alternate sides and rise half a unit per pair. Good1 is at (0.5, 2),
				// good2 at (-0.5, 2.5), good3 at (0.5, 2.5) and good4 at (-0.5, 3).
				GameObject good = Obj("good" + i, null, (i % 2) - 0.5f, 2 + i / 2 * 0.5f, -1);
				Box(good, 0.5f, 0.5f, 0.5f);
				good.AddComponent<Rigidbody>();
				good.AddComponent<fruitTrigger>();
			}
			GameObject bed = Obj("goodsTrigger", null, 0, 1.5f, -1);
			Box(bed, 2, 1, 3, true);
			bed.AddComponent<GoodsTrigger>();

			// The prefabs, registered anew with each level (Register takes them out of the scene;
			// Instantiate makes live copies).
			GameObject spark = Obj("spark");
			spark.AddComponent<ParticleSystem>();
			spark.AddComponent<ParticleEmitter>();
			spark.AddComponent<CFX_AutoDestructShuriken>();
			// collide.prefab in every truck refers to this same spark object that is registered
			// here.
			Resources.Register("spark", spark);
			for (int i = 1; i <= 5; i++) {
				// All five truck prefabs share the same three falling stones.
				Resources.Register("truck" + i, Truck("truck" + i, spark, stones));
			}
		}

		/// <summary>
		/// A truck prefab: JControlledCar on four wheels (two front, two back), a body, its engine
		/// sound, a child named "truck" that the camera looks at, flip-back and sparks.
		/// </summary>
		static GameObject Truck(string name, GameObject spark, GameObject[] stones)
		{
			GameObject truck = Obj(name);
			truck.AddComponent<Rigidbody>();
			// playOnAwake is set on the engine sound.
			truck.AddComponent<AudioSource>().playOnAwake = true;
			Collider body = Box(truck, 2.5f, 2, 5);
			GameObject model = Obj("truck", truck, 0, 1, 0);
			JControlledCar car = truck.AddComponent<JControlledCar>();
			car.trainBody = model;
			car.camsymbol = Tex("camsymbol");
			car.startBtn = Tex("startBtn");
			car.pauseStyle = new GUIStyle();
			car.fallingston = stones[0];
			car.fallingston1 = stones[1];
			car.fallingston2 = stones[2];
			car.wheels = new WheelData[4];
			string[] wheelNames = { "wheelFL", "wheelFR", "wheelBL", "wheelBR" };
			for (int i = 0; i < 4; i++) {
				// Wheels 0 to 3 are FL (-1, -0.5, 1.8), FR (1, -0.5, 1.8), BL (-1, -0.5, -1.8) and
				// BR (1, -0.5, -1.8). The truck is built at the origin, so these world positions
				// are also its local offsets. The order matches wheelNames and the Front/Back
				// types.
				GameObject wheel = Obj(wheelNames[i], truck, i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.8f : -1.8f);
				car.wheels[i] = new WheelData();
				car.wheels[i].col = wheel.AddComponent<WheelCollider>();
				car.wheels[i].type = i < 2 ? JWheelType.Front : JWheelType.Back;
			}
			truck.AddComponent<JFlipBack>();
			JCollide collide = truck.AddComponent<JCollide>();
			collide.prefab = spark;
			// The body box made above is the collider that JCollide is given.
			collide.handleMe = body;
			return truck;
		}

		// ---- levelcomplete: the rate-me popup, then the panel ----

		static void LevelComplete()
		{
			MainCamera(0, 0, 0);
			AdService();
			Levelcomplete lc = Obj("Levelcomplete").AddComponent<Levelcomplete>();
			lc.Sound_Btn = Sound("Sound_Btn");
			lc.Sound_Bg = Sound("Sound_Bg");

			GUI_LevelCmpltd panel = Obj("LevelCompleteUI").AddComponent<GUI_LevelCmpltd>();
			GameObject ui = panel.gameObject;
			lc.LevelCompleteUI = ui;
			lc.yourTime = Obj("yourTime", ui).AddComponent<TextMesh>();
			lc.bestTime = Obj("bestTime", ui).AddComponent<TextMesh>();
			panel.Ttle_LvlCmplt = Hidden("Ttle_LvlCmplt", ui);
			panel.Btn_Home = Hidden("Btn_Home", ui);
			panel.Btn_Next = Hidden("Btn_Next", ui);
			panel.Btn_Replay = Hidden("Btn_Replay", ui);
			panel.Btn_Mg = Hidden("Btn_Mg", ui);
			panel.Btn_Share = Hidden("Btn_Share", ui);
			panel.Lable_Score = Gui("Lable_Score", ui);
			panel.Bg = Gui("Bg", ui);
			panel.Star1 = Hidden("Star1", ui);
			panel.Star2 = Hidden("Star2", ui);
			panel.Star3 = Hidden("Star3", ui);
			// The panel is deactivated only after all its children are built, so the whole panel
			// starts off. That includes Lable_Score and Bg, which are not hidden themselves.
			ui.SetActive(false);

			RateMeUIScript rate = Obj("RateMeUI").AddComponent<RateMeUIScript>();
			lc.RateMeUI = rate.gameObject;
			rate.Btn_Ok = Gui("Btn_Ok", rate.gameObject);
			rate.Btn_Close = Gui("Btn_Close", rate.gameObject);
			// The rate-me popup, like the panel, starts inactive.
			rate.gameObject.SetActive(false);
		}
	}
}
