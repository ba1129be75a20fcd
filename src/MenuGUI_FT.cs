/*
 * Runs a front-end menu with five pages: main menu, settings, store, level select and truck
 * select. All pages are drawn with GUITexture elements that iTween scales and fades in and out.
 * Each mouse press gives click feedback, and each release runs the action for the page named in
 * IamIn, which changes only when the last entry tween of a page calls its completion method.
 * Moving between pages pairs an Out call with an In call and sets one of three camera flags that
 * Update eases the camera toward. Unlock state lives in PlayerPrefs and drives the lock overlays
 * and the truck play button. Choosing a level and then an unlocked truck fills static fields on
 * selectlevel, selectedBikeData and Loading before the Loading scene is loaded.
 */
using System;
using UnityEngine;

public class MenuGUI_FT : MonoBehaviour
{
    /// <summary>
    /// Set to the running instance in Start, so it stays null until Start has run; it gives static
    /// access to this menu.
    /// </summary>
    public static MenuGUI_FT myScript;
    //Menu
    public GameObject MyGameCam;
    /// <summary>
    /// Its AudioSource plays whenever a press lands on most of the buttons tested in
    /// MovementControl.
    /// </summary>
    public GameObject button_Sound;
    public GUITexture TrainTitle;
    /// <summary>
    /// Like the other GUITextures on these pages, these elements rest at scale 0 on x and y when
    /// shown and at -0.02 when hidden, with alpha 0.5 shown and 0 hidden. MenuOut shrinks the title
    /// further, to -0.1. clickAnim and every In and Out method tween between these values.
    /// </summary>
    public GUITexture menuShade, Btn_Play, Btn_Store, Btn_Mg, Btn_RateUs, Btn_RemoveAds;
    //Settings
    public GUITexture Ttl_Settings, Panel_Settings, settingsEyes;
    /// <summary>
    /// Btn_Sound swaps between Sound_On_Texture and Sound_Off_Texture so that it always shows the
    /// current volume state.
    /// </summary>
    public GUITexture Btn_Home_Set, Btn_Mg_Set, Btn_Sound;
    //Store
    public GUITexture Ttl_Store, Panel_No_Ads, Panel_Unlock_All, Panel_Unlock_Vehicles;
    public GUITexture storeEyes1, storeEyes2, storeEyes3;
    public GUITexture Btn_Home_Store, Btn_Mg_Store, Btn_Buy_NoAds, Btn_Buy_UnLckAlVec, Btn_Buy_UnLckAll;
    /// <summary>
    /// Kept in step with AudioListener.volume. Start sets it from the current volume, and the
    /// settings sound button flips both together.
    /// </summary>
    public static bool Sound;
    public Texture Sound_Off_Texture;
    public Texture Sound_On_Texture;
    public static int NumberOfObjects;
    /// <summary>
    /// Holds twelve entries, one per slot of the level list. Start logs index 2, which is 14.
    /// </summary>
    public static int[] LevelObjectsArray = { 14, 14, 14, 10, 8, 12, 10, 18, 12, 14, 14, 12 };
    //SelectLevel
    public GUITexture Ttl_SL;
    /// <summary>
    /// Fixed loops and explicit indices in this class read both arrays from 0 to 11, so each needs
    /// at least 12 entries. LevelsLock[i] is the overlay for Levels[i].
    /// </summary>
    public GUITexture[] Levels, LevelsLock;
    public GUITexture Btn_Next_SL, Btn_Back_SL, Btn_Home_SL, Btn_Mg_SL, Btn_UnlockAllLevels;
    /// <summary>
    /// One-based number of the level picked on the level page, from 1 to 12. It is always written
    /// together with selectlevel.CurrentLevelNew and selectlevel.myLevelname.
    /// </summary>
    public static int LevelNum;
    /// <summary>
    /// Page of the level list, from 0 to 3, with three tiles per page: page p shows Levels[3p] to
    /// Levels[3p+2]. Next and Back keep it in range. A press on Btn_Play and the truck page's Home
    /// button both reset it to 0.
    /// </summary>
    private int LevelsPlace;

    //SelectTruck
    public GameObject CamAt_Menu, CamAt_ST, CamAt_SL;
    /// <summary>
    /// Update reads these camera targets in the order Menu, ST, SL, and the first true flag wins.
    /// Setting Is_CamAt_ST to true therefore sends the camera to the truck anchor even if
    /// Is_CamAt_SL was left true.
    /// </summary>
    private bool Is_CamAt_Menu, Is_CamAt_ST, Is_CamAt_SL;
    public GUITexture Ttl_Ts;
    /// <summary>
    /// TruckPlayBtn and TrainLockInfo take turns: checkPlayButtonLock activates one and deactivates
    /// the other, depending on whether the current truck is unlocked.
    /// </summary>
    public GUITexture Btn_Next_Ts, Btn_Back_Ts, Btn_UnlockAllTrains, Btn_Home_Ts, TrainName_Ts, TruckPlayBtn, TrainLockInfo;
    /// <summary>
    /// Five truck models with one active at a time; TruckSMove picks it from TruckCount.
    /// </summary>
    public GameObject[] Trucks;
    public GUITexture[] TruckLocks;
    /// <summary>
    /// One-based truck index, from 1 to 5. Index n shows Trucks[n-1]. For n from 2 to 5 it maps to
    /// the key Truck{n}UnLocked, while truck 1 needs no key.
    /// </summary>
    private int TruckCount;

    /// <summary>
    /// The In methods fade every element to alpha 0.5, so 0.5 in all channels is the normal look
    /// here. The carousels use an alpha of 0.2 to dim an arrow at the end of a list and restore it
    /// with this colour.
    /// </summary>
    private Vector4 Released_Color = new Vector4(0.5f, 0.5f, 0.5f, 0.5f);
    private Vector4 Pressed_Color = new Vector4(0.2f, 0.2f, 0.2f, 0.2f);

    public static int showedtimes =0;
    /// <summary>
    /// Name of the page whose release input is handled: menu, settings, store, levelselection or
    /// truckselection. Within this class only the five TweenComplete methods write it, each when
    /// its page's final entry fade ends. While a page animates in, releases still act on the page
    /// that was left.
    /// </summary>
    public string IamIn = "menu";
    RaycastHit hit = new RaycastHit();
    /// <summary>
    /// Built from the pointer position on each press in Update and read by the raycast in
    /// MovementControl; releases do not rebuild it.
    /// </summary>
    Ray ray;
    public GameObject mainRoad1, mainRoad2;

    private float GUIPageWidth = 1280.0f, GUIPageHeight = 800.0f;
    private float GUITextureHeight, GUITextureWidth;
    private string TextureSourePath;
    /// <summary>
    /// Visit counters for the level and truck pages. They are persisted under the PlayerPrefs keys
    /// lSelectionIndex and sSelectionIndex, so the every-third-visit purchase prompt counts across
    /// sessions.
    /// </summary>
    private int lSelectionIndex, sSelectionIndex;
    /// <summary>
    /// Seeds missing PlayerPrefs defaults, brings in the menu, refreshes every lock display and
    /// syncs the sound button before running any page actions from gameConfigs.
    /// </summary>
    void Start()
    {
		
        myScript=this;
		
		
        print("LevelObjectsArray : " + LevelObjectsArray[2]);

        // Each key is written only when it is missing, so saved progress survives. Trucks 2 to 5
        // start as the string "false", and every later check compares against the exact strings
        // "true" and "false".
        if (!PlayerPrefs.HasKey(gameEnum.Truck2UnLocked))
        {
            PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.Truck3UnLocked))
        {
            PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.Truck4UnLocked))
        {
            PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.Truck5UnLocked))
        {
            PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "false");
        }

        if (!PlayerPrefs.HasKey(gameEnum.NoAds))
        {
            PlayerPrefs.SetString(gameEnum.NoAds, "false");
        }

        // A fresh install starts with one unlocked level, so CheckAllLocks hides only
        // LevelsLock[0].
        if (!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
        }

        Sound = true;
        // The truck carousel starts on truck 1, the one that never needs an unlock key.
        TruckCount = 1;
        // MenuIn starts its tweens here. When its last fade ends, menuTweenComplete sets IamIn to
        // menu, which the field already holds by its initializer.
        MenuIn();

        CheckAllLocks();
        // Only the Menu and ST flags are set here. Is_CamAt_SL starts false as a bool field, so
        // the camera eases toward the menu anchor from the first frame.
        Is_CamAt_Menu = true;
        Is_CamAt_ST = false;

        // Only exact volumes of 0 and 1 update the button. Any other value leaves Sound true and
        // the button texture as it was assigned in the scene.
        if (AudioListener.volume == 0)
        {
            Btn_Sound.guiTexture.texture = Sound_Off_Texture;
            Sound = false;
        }

        if (AudioListener.volume == 1)
        {
            Btn_Sound.guiTexture.texture = Sound_On_Texture;
            Sound = true;
        }

   
        // gameConfigs.mee may be null, so its menu-page actions run only when it exists.
        if(gameConfigs.mee!=null)
        gameConfigs.mee.runActions(gameConfigs.MENU_page);

    }

    void GuiTextureSizer(GUITexture GUITextureName)
    {
    }

    /// <summary>
    /// Chooses between the play button and the lock info for TruckCount, then loads that truck's
    /// name and lock-info textures. For example, with TruckCount 3 and Truck3UnLocked "false", the
    /// play button is hidden, TrainLockInfo is shown, and the textures Train3 and LockInfo3 are
    /// loaded from Resources.
    /// </summary>
    void checkPlayButtonLock()
    {
        print("Dev TruckCount : " + TruckCount);
        if (TruckCount == 1)
        {
            print("Dev TruckCount11 : " + TruckCount);
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playUnlockBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(false);
            TruckPlayBtn.gameObject.SetActive(true);
        }
        // For trucks 2 to 5, a pair of ifs tests for "true" and for "false". A stored value that
        // is neither matches no branch and leaves the button and the info as they were.
        if (TruckCount == 2 && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playUnlockBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(false);
            TruckPlayBtn.gameObject.SetActive(true);
        }
        if (TruckCount == 2 && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "false")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playLockedBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(true);
            TruckPlayBtn.gameObject.SetActive(false);
        }
        if (TruckCount == 3 && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playUnlockBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(false);
            TruckPlayBtn.gameObject.SetActive(true);
        }
        if (TruckCount == 3 && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "false")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playLockedBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(true);
            TruckPlayBtn.gameObject.SetActive(false);
        }
        if (TruckCount == 4 && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playUnlockBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(false);
            TruckPlayBtn.gameObject.SetActive(true);
        }
        if (TruckCount == 4 && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "false")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playLockedBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(true);
            TruckPlayBtn.gameObject.SetActive(false);
        }
        if (TruckCount == 5 && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playUnlockBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(false);
            TruckPlayBtn.gameObject.SetActive(true);
        }
        if (TruckCount == 5 && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "false")
        {
            TruckPlayBtn.GetComponent<GUITexture>().texture = Resources.Load("playLockedBtn") as Texture2D;
            TrainLockInfo.gameObject.SetActive(true);
            TruckPlayBtn.gameObject.SetActive(false);
        }

        // Texture names are built from the index, so Resources needs Train1 to Train5 and
        // LockInfo1 to LockInfo5. If a texture is absent, Resources.Load returns null and the cast
        // yields null.
        TrainName_Ts.GetComponent<GUITexture>().texture = Resources.Load("Train" + TruckCount) as Texture2D;
        TrainLockInfo.GetComponent<GUITexture>().texture = Resources.Load("LockInfo" + TruckCount) as Texture2D;

        // Pulses the name plate each time the shown truck changes.
        clickAnim(TrainName_Ts, -0.02f, -0.02f);
    }

    /// <summary>
    /// Hides the lock overlay for every level within the unlocked count. With 4 levels unlocked,
    /// locks 0 to 3 are hidden and 4 onward are shown.
    /// </summary>
    private void CheckAllLocks()
    {
        // Read once per call, so overlays change only when this method runs, which is from Start
        // and from the settings Home button.
        int levelsUnlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
        print("J :" + levelsUnlocked);
        // Covers all 12 indices, 0 to 11.
        for (int i = 0; i < 12; i++)
        {
            // levelsUnlocked is one-based while i is zero-based: level i + 1 is open when
            // i + 1 <= levelsUnlocked.
            if (i < levelsUnlocked)
            {
                LevelsLock[i].gameObject.SetActive(false);
            }
            else
            {
                LevelsLock[i].gameObject.SetActive(true);
            }
        }
        // Also refreshes the truck play button for the current TruckCount, so both lock displays
        // are updated together.
        checkPlayButtonLock();
    }

    /// <summary>
    /// Input is split in two: the press gives feedback (MovementControl) and the release performs
    /// the action (MovementControlUp). The camera then eases toward the anchor of the current page.
    /// </summary>
    void Update()
    {
        // Press and release are tested separately, so a press and a release in the same frame run
        // both handlers, press first.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            MovementControl(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            MovementControlUp(Input.mousePosition);
        }

        if (Is_CamAt_Menu)
        {
            // Lerp with t = deltaTime * 2 closes a fixed share of the remaining gap each frame, so
            // the camera eases out and never lands exactly. At 60 frames per second t is about
            // 0.033, about 3.3% of the distance per frame. Vector3.Lerp and Quaternion.Lerp clamp
            // t to 1, so a frame longer than half a second snaps to the anchor.
            MyGameCam.transform.position = Vector3.Lerp(MyGameCam.transform.position, CamAt_Menu.transform.position, Time.deltaTime * 2);
            MyGameCam.transform.rotation = Quaternion.Lerp(MyGameCam.transform.rotation, CamAt_Menu.transform.rotation, Time.deltaTime * 2);
        }
        else if (Is_CamAt_ST)
        {
            MyGameCam.transform.position = Vector3.Lerp(MyGameCam.transform.position, CamAt_ST.transform.position, Time.deltaTime * 2);
            MyGameCam.transform.rotation = Quaternion.Lerp(MyGameCam.transform.rotation, CamAt_ST.transform.rotation, Time.deltaTime * 2);
        }
        else if (Is_CamAt_SL)
        {
            MyGameCam.transform.position = Vector3.Lerp(MyGameCam.transform.position, CamAt_SL.transform.position, Time.deltaTime * 2);
            MyGameCam.transform.rotation = Quaternion.Lerp(MyGameCam.transform.rotation, CamAt_SL.transform.rotation, Time.deltaTime * 2);
        }

        // Both road pieces scroll only while mainRoad1 is active in the hierarchy.
        if (mainRoad1.gameObject.activeInHierarchy)
        {
            // The road moves 0.2 units per frame rather than per second, so its speed follows the
            // frame rate. The test reads world x, while the write sets localPosition.
            if (mainRoad1.transform.position.x >= -527)
            {
                mainRoad1.transform.localPosition = new Vector3(mainRoad1.transform.position.x - 0.2f, mainRoad1.transform.position.y, mainRoad1.transform.position.z);
            }
            // The two ifs run in sequence on the updated position. A piece at x -526.9 moves to
            // -527.1 and then jumps back to 566 in the same frame. One full pass from 566 to -527
            // is 1093 units, about 5465 frames.
            if (mainRoad1.transform.position.x <= -527)
            {
                mainRoad1.transform.localPosition = new Vector3(566, mainRoad1.transform.position.y, mainRoad1.transform.position.z);
            }

            // mainRoad2 uses the same scroll step and the same -527 and 566 thresholds.
            if (mainRoad2.transform.position.x >= -527)
            {
                mainRoad2.transform.localPosition = new Vector3(mainRoad2.transform.position.x - 0.2f, mainRoad2.transform.position.y, mainRoad2.transform.position.z);
            }
            if (mainRoad2.transform.position.x <= -527)
            {
                mainRoad2.transform.localPosition = new Vector3(566, mainRoad1.transform.position.y, mainRoad1.transform.position.z);
            }
        }
    }

    /// <summary>
    /// Press feedback. It shrinks the element toward scale XX, YY over 0.08 seconds, then after 0.1
    /// seconds springs it back to scale 0 with an elastic ease over 0.8 seconds. Every caller
    /// passes -0.02, the same scale the Out methods hide elements at.
    /// </summary>
    void clickAnim(GUITexture guiTxt, float XX, float YY)
    {
        iTween.ScaleTo(guiTxt.gameObject, iTween.Hash("x", XX, "y", YY, "time", 0.08, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(guiTxt.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
    }

    /// <summary>
    /// Press handler that tests the pointer against each button's screen rectangle and gives click
    /// feedback. Apart from the two more-games buttons and the truck raycast, no test reads IamIn.
    /// Any button from any page pulses and plays the sound if its rectangle covers the pointer, and
    /// overlapping buttons can all react to one press.
    /// </summary>
    void MovementControl(Vector2 position)
    {
        //Menu
        if (Btn_Play.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Play, -0.02f, -0.02f);
            button_Sound.audio.Play();

            // LevelsPlace is reset on press, so the level page opened on release starts at its
            // first three levels. The reset happens whenever Btn_Play's rectangle is pressed,
            // whatever page is shown.
            LevelsPlace = 0;
        }
        if (Btn_Store.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Store, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_RateUs.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_RateUs, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_RemoveAds.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_RemoveAds, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Mg.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Mg, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        ////settings
        if (Btn_Home_Set.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Home_Set, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Sound.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Sound, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        ////store
        if (Btn_Buy_NoAds.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Buy_NoAds, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Buy_UnLckAll.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Buy_UnLckAll, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Buy_UnLckAlVec.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Buy_UnLckAlVec, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Home_Store.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Home_Store, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        ////SelectLevel
        if (Btn_Home_SL.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Home_SL, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }

        if (Btn_UnlockAllLevels.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_UnlockAllLevels, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (IamIn == "levelselection" && Btn_Mg_SL.GetScreenRect().Contains(position))
        {
            // More-games opens on press here, on the level page only, unlike the other pages,
            // which act on release.
            GameConfigs2015.moreGames();
            clickAnim(Btn_Mg_SL, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Next_SL.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Next_SL, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Back_SL.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Back_SL, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        // Unlike the level page, the store's more-games button plays no sound on press. Its
        // release handler replays the click animation and plays the sound.
        if (IamIn == "store" && Btn_Mg_Store.GetScreenRect().Contains(position))
        {
            GameConfigs2015.moreGames();
            clickAnim(Btn_Mg_Store, -0.02f, -0.02f);
        }
        // All twelve level tiles are tested and pulse on press, including locked tiles and tiles
        // on other pages of the list. Whether a tile opens a level is decided on release.
        for (int i = 0; i <= 11; i++)
        {
            if (Levels[i].GetScreenRect().Contains(position))
            {
                clickAnim(Levels[i], -0.02f, -0.02f);
                button_Sound.audio.Play();
            }
        }
        ////TruckSelection
        if (IamIn == "truckselection" && Physics.Raycast(ray, out hit, 10000))
        {
        }

        if (Btn_Home_Ts.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Home_Ts, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }

        if (TruckPlayBtn.GetScreenRect().Contains(position))
        {
            clickAnim(TruckPlayBtn, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }

        if (Btn_Next_Ts.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Next_Ts, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }
        if (Btn_Back_Ts.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_Back_Ts, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }

        if (Btn_UnlockAllTrains.GetScreenRect().Contains(position))
        {
            clickAnim(Btn_UnlockAllTrains, -0.02f, -0.02f);
            button_Sound.audio.Play();
        }

    }

    // Animations is handled in the tween functions according to the current state of the Page
    void menuTweenComplete()
    {
        IamIn = "menu";
    }

    void settingsTweenComplete()
    {
        IamIn = "settings";
    }

    void storeTweenComplete()
    {
        IamIn = "store";
    }

    void selLevTweenComplete()
    {
        IamIn = "levelselection";
    }

    void selTruTweenComplete()
    {
        IamIn = "truckselection";
    }

    /// <summary>
    /// Release handler that performs the actions for the page in IamIn. These blocks never change
    /// IamIn themselves, because that happens only in tween callbacks, so at most one page block
    /// runs per release. Page changes pair an Out call with an In call and set the camera flags
    /// read by Update.
    /// </summary>
    void MovementControlUp(Vector2 position)
    {
        //////menu Released
        if (IamIn == "menu")
        {
            if (Btn_Play.GetScreenRect().Contains(position))
            {
                print("Menu Play Released");
                // The level page starts 0.5 seconds later through Invoke, so the menu fade, which
                // begins at 0.4 seconds, is already under way.
                MenuOut();
                Invoke("SelectlevelIn", 0.5f);

                Is_CamAt_Menu = false;
                Is_CamAt_SL = true;
                Is_CamAt_ST = false;
            }
            if (Btn_Store.GetScreenRect().Contains(position))
            {
                print("Btn_Store Released");
                MenuOut();
                // MenuOut and StoreIn run together. The store's last fade sets IamIn to store
                // about 2.7 seconds later (a 2.2-second delay plus a 0.5-second fade), and until
                // then releases are still handled as the menu.
                StoreIn();
            }
            if (Btn_RateUs.GetScreenRect().Contains(position))
            {
                // To Rate the game when user select Rate Us option
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralnerel.trainrush&hl=en");

            }
            if (Btn_RemoveAds.GetScreenRect().Contains(position))
            {
                // Uses allSkus index 0 for the remove-ads purchase. Index 1 is used for unlocking
                // all levels and index 2 for unlocking all trains. This call only starts the
                // purchase; nothing here writes the NoAds key.
                GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
            }
            if (Btn_Mg.GetScreenRect().Contains(position))
            {
                GameConfigs2015.moreGames();
            }
        }

        //////Settings Released
        if (IamIn == "settings")
        {

            if (Btn_Mg_Set.GetScreenRect().Contains(position))
            {
            }
            // Lock overlays are refreshed before the menu returns; this and Start are the two
            // places that call CheckAllLocks.
            if (Btn_Home_Set.GetScreenRect().Contains(position))
            {
                CheckAllLocks();
                print("Btn_Home_Set Released");
                SettingsOut();
                MenuIn();
            }
            if (Btn_Sound.GetScreenRect().Contains(position))
            {
                print("Btn_Sound Released");
                // Toggles the static flag, the button texture and the global AudioListener.volume
                // together. Start reads the volume back, so all three agree again when the scene
                // loads.
                if (Sound == true)
                {
                    Sound = false;
                    Btn_Sound.guiTexture.texture = Sound_Off_Texture;
                    AudioListener.volume = 0;
                    print("Sound Off");
                }
                else
                {
                    Sound = true;
                    Btn_Sound.guiTexture.texture = Sound_On_Texture;
                    AudioListener.volume = 1;
                    print("Sound On");
                }
            }
        }

        /////////Store Released
        if (IamIn == "store")
        {
            if (Btn_Home_Store.GetScreenRect().Contains(position))
            {
                print("Btn_Home_Store Released");
                // MenuIn and StoreOut act on different objects, so their order here has no effect.
                MenuIn();
                StoreOut();
            }
            // Only replays the press feedback and the sound; the more-games call itself ran on
            // press.
            if (Btn_Mg_Store.GetScreenRect().Contains(position))
            {
                clickAnim(Btn_Mg_Store, -0.02f, -0.02f);
                button_Sound.audio.Play();
            }
        }

        /////////// SelectLevels Released
        if (IamIn == "levelselection")
        {

            if (Btn_Home_SL.GetScreenRect().Contains(position))
            {
                print("Btn_Home_SL Released");
                SelectLevelOut();
                MenuIn();

                // Clears both other flags so that the menu anchor is the only camera target;
                // Update would also pick the menu first.
                Is_CamAt_SL = false;
                Is_CamAt_ST = false;
                Is_CamAt_Menu = true;
            }
            // Starts the unlock-all-levels purchase with allSkus index 1, the same SKU that a YES
            // in OnLevelsDialogClose uses.
            if (Btn_UnlockAllLevels.GetScreenRect().Contains(position))
            {
                print("Btn Unlock All Levels");
                GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
            }
            if (Btn_Mg_SL.GetScreenRect().Contains(position))
            {
                print("Btn_Mg_SL Released");
            }
            if (Btn_Next_SL.GetScreenRect().Contains(position))
            {
                print("Btn_Next_SL Released");

                // Next stops at page 3 and Back stops at page 0, so LevelsPlace stays between 0
                // and 3. LevelsPlacingNext and LevelsPlacingBack read the value after it has been
                // updated.
                if (LevelsPlace < 3)
                {
                    LevelsPlace++;
                    LevelsPlacingNext();
                    print("LevelsPlace : " + LevelsPlace);
                }

            }
            if (Btn_Back_SL.GetScreenRect().Contains(position))
            {
                print("Btn_Back_SL Released");

                if (LevelsPlace > 0)
                {
                    LevelsPlace--;
                    LevelsPlacingBack();
                    print("LevelsPlace : " + LevelsPlace);
                }

            }

            // A tile opens a level only when it is on the current page and PlayerPrefs shows
            // enough unlocked levels. For example, with LevelsPlace 2 and LevelsUnlocked 8, a
            // release on Levels[7] sets LevelNum to 8, myLevelname to LEVEL8 and CurrentLevelNew
            // to 8. Levels[8] needs 9 unlocked levels and does nothing.
            for (int i = 0; i <= 11; i++)
            {
                if (Levels[i].GetScreenRect().Contains(position))
                {
                    if (LevelsPlace == 0)
                    {
                        // Level 1 has no unlock test, so it always opens from page 0.
                        if (i == 0)
                        {
                            print("LevelNumbers -1- Is Released");
                            SelectLevelOut();
                            TruckSelIn();
                            LevelNum = 1;
                            selectlevel.myLevelname = "LEVEL1";
                            selectlevel.CurrentLevelNew = 1;
                            // Is_CamAt_SL is left true here. Update checks Is_CamAt_ST before it,
                            // so the camera still heads to the truck anchor.
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        // LevelsUnlocked is a count, so level n opens when at least n levels are
                        // unlocked.
                        if (i == 1 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2)
                        {
                            print("LevelNumbers -2- Is Released");
                            LevelNum = 2;
                            SelectLevelOut();
                            TruckSelIn();
                            selectlevel.myLevelname = "LEVEL2";
                            selectlevel.CurrentLevelNew = 2;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        if (i == 2 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
                        {
                            print("LevelNumbers -3- Is Released");
                            // The order of TruckSelIn, SelectLevelOut and the field writes differs
                            // between branches. None of those calls reads LevelNum or the
                            // selectlevel fields, so the order has no effect.
                            TruckSelIn();
                            LevelNum = 3;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL3";
                            selectlevel.CurrentLevelNew = 3;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                    }

                    if (LevelsPlace == 1)
                    {
                        if (i == 3 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
                        {
                            print("LevelNumbers -4- Is Released");
                            TruckSelIn();
                            LevelNum = 4;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL4";
                            selectlevel.CurrentLevelNew = 4;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        if (i == 4 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
                        {
                            print("LevelNumbers -5- Is Released");
                            TruckSelIn();
                            LevelNum = 5;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL5";
                            selectlevel.CurrentLevelNew = 5;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        if (i == 5 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
                        {
                            print("LevelNumbers -6- Is Released");
                            TruckSelIn();
                            LevelNum = 6;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL6";
                            selectlevel.CurrentLevelNew = 6;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                    }

                    if (LevelsPlace == 2)
                    {
                        if (i == 6 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
                        {
                            print("LevelNumbers -7- Is Released");
                            TruckSelIn();
                            LevelNum = 7;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL7";
                            selectlevel.CurrentLevelNew = 7;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        if (i == 7 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
                        {
                            print("LevelNumbers -8- Is Released");
                            TruckSelIn();
                            LevelNum = 8;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL8";
                            selectlevel.CurrentLevelNew = 8;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        if (i == 8 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
                        {
                            print("LevelNumbers -9- Is Released");
                            TruckSelIn();
                            LevelNum = 9;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL9";
                            selectlevel.CurrentLevelNew = 9;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                    }

                    if (LevelsPlace == 3)
                    {
                        if (i == 9 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
                        {
                            print("LevelNumbers -10- Is Released");
                            TruckSelIn();
                            LevelNum = 10;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL10";
                            selectlevel.CurrentLevelNew = 10;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        if (i == 10 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 11)
                        {
                            print("LevelNumbers -11- Is Released");
                            TruckSelIn();
                            LevelNum = 11;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL11";
                            selectlevel.CurrentLevelNew = 11;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                        if (i == 11 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 12)
                        {
                            print("LevelNumbers -12- Is Released");
                            TruckSelIn();
                            LevelNum = 12;
                            SelectLevelOut();
                            selectlevel.myLevelname = "LEVEL12";
                            selectlevel.CurrentLevelNew = 12;
                            Is_CamAt_Menu = false;
                            Is_CamAt_ST = true;
                        }
                    }



                }
            }
        }

        /////////TruckSelection Released
        if (IamIn == "truckselection")
        {
            print(",,,,,,,,,,,,,,,,,,," + IamIn);
            if (Btn_Home_Ts.GetScreenRect().Contains(position))
            {
                // Going back to levels always starts on page 0, the page SelectlevelIn shows,
                // because SelectLevelOut hid all twelve tiles.
                LevelsPlace = 0;
                print("Btn_Home_Ts Released");
                TruckSelOut();
                SelectlevelIn();
                Is_CamAt_Menu = false;
                Is_CamAt_SL = true;
                Is_CamAt_ST = false;
            }

            if (TruckPlayBtn.GetScreenRect().Contains(position))
            {
                print("truck selection button");

				// openGame reads TruckCount when it runs 0.6 seconds later, not at release, and
				// each release queues its own call.
				Invoke("openGame",0.6f);
            }

            if (Btn_Next_Ts.GetScreenRect().Contains(position))
            {
                print("Btn_Next_Ts Released");

                // Next stops at truck 5 and Back stops at truck 1. Each step swaps the visible
                // model and updates the play button for the new index.
                if (TruckCount < 5)
                {
                    TruckCount++;
                    TruckSMove();
                    print("TruckCount : " + TruckCount);
                    checkPlayButtonLock();
                }

            }
            if (Btn_Back_Ts.GetScreenRect().Contains(position))
            {
                print("Btn_Back_Ts Released");

                if (TruckCount > 1)
                {
                    TruckCount--;
                    TruckSMove();
                    print("TruckCount : " + TruckCount);
                    checkPlayButtonLock();
                }

            }
            if (Btn_UnlockAllTrains.GetScreenRect().Contains(position))
            {
                // Starts the unlock-all-trains purchase with allSkus index 2, the same SKU that a
                // YES in OnTrainsDialogClose uses.
                GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
                print("Unlock All Trains");
            }
        }
    }

	/// <summary>
	/// For an unlocked truck, records truck1 to truck5 in selectedBikeData.selectedbike and the
	/// chosen level in Loading.levelName, then calls loadGame. A locked truck, or a truck key
	/// holding anything but "true", matches no branch, and nothing loads.
	/// </summary>
	void openGame()
	{
		
		//Standard Loading Screen
		if (TruckCount == 1)
		{
			print("Selecting Truck 1");
			selectedBikeData.selectedbike = "truck1";
			// Truck 1 needs no unlock key, so it always loads.
			Loading.levelName = selectlevel.myLevelname;
			
			loadGame(Loading.levelName);
		}
		else if (TruckCount == 2 && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true")
		{
			print("Selecting Truck 2");
			selectedBikeData.selectedbike = "truck2";
			Loading.levelName = selectlevel.myLevelname;
			loadGame(Loading.levelName);
		}
		else if (TruckCount == 3 && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true")
		{
			print("Selecting Truck 3");
			selectedBikeData.selectedbike = "truck3";
			Loading.levelName = selectlevel.myLevelname;
			loadGame(Loading.levelName);
		}
		else if (TruckCount == 4 && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true")
		{
			print("Selecting Truck 4");
			selectedBikeData.selectedbike = "truck4";
			Loading.levelName = selectlevel.myLevelname;
			loadGame(Loading.levelName);
		}
		else if (TruckCount == 5 && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
		{
			print("Selecting Truck 5");
			selectedBikeData.selectedbike = "truck5";
			Loading.levelName = selectlevel.myLevelname;
			loadGame(Loading.levelName);
		}
	}
    /// <summary>
    /// Copies per-level limits out of selectlevel's arrays using CurrentLevelNew minus one, then
    /// switches to the Loading scene. For LEVEL5, CurrentLevelNew is 5, so goodscount takes
    /// maxgoods[4] and MaximumTime takes MaximumTimeArray[4]. CurrentLevelNew must be at least 1,
    /// since 0 would index -1 and throw.
    /// </summary>
    void loadGame(string levelName)
    {   
		
        selectlevel.myLevelname = levelName;
        // Logs the goods count before the next line overwrites it.
        print(""+selectlevel.goodscount+"=goods in =current level is ==" + selectlevel.CurrentLevelNew);
        selectlevel.goodscount = selectlevel.maxgoods[selectlevel.CurrentLevelNew-1];
        selectlevel.MaximumTime = selectlevel.MaximumTimeArray[selectlevel.CurrentLevelNew-1];
		
		Loading.levelName=levelName;
		// Loading.levelName is set just before Application.LoadLevel replaces this scene.
		Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Brings the menu in as a stagger: each element fades to alpha 0.5, and 0.2 seconds after its
    /// fade starts, it springs to scale 0. The title fade starts at 0.4 seconds and the buttons
    /// follow in turn, ending with Btn_Store.
    /// </summary>
    void MenuIn()
    {
        print("Menu In");
        iTween.ScaleTo(TrainTitle.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(TrainTitle.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.4, "easetype", "easeincubic"));

        // The shade behind the menu only fades; it is not scaled.
        iTween.FadeTo(menuShade.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.8, "easetype", "linear"));

        iTween.ScaleTo(Btn_Play.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Play.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Mg.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_RateUs.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_RateUs.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_RemoveAds.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_RemoveAds.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Store.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.8, "easetype", iTween.EaseType.easeOutElastic));
        // Only this final fade carries onComplete, so IamIn becomes menu when Btn_Store's fade
        // ends at 2.1 seconds. Its elastic scale is still running at that point.
        iTween.FadeTo(Btn_Store.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.6, "easetype", "easeincubic", "onComplete", "menuTweenComplete", "onCompleteTarget", gameObject));

    }

    /// <summary>
    /// Fades every menu element to alpha 0 from 0.4 seconds and shrinks it from 0.8 seconds, the
    /// buttons to -0.02 and the title to -0.1. It sets no callback, so IamIn changes only when the
    /// next page's In sequence finishes.
    /// </summary>
    void MenuOut()
    {
        print("Menu Out");
        iTween.ScaleTo(TrainTitle.gameObject, iTween.Hash("x", -0.1f, "y", -0.1f, "time", 0.5, "delay", 0.8, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(TrainTitle.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.4, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(menuShade.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.4, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Play.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 0.8, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Play.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.4, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 0.8, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Mg.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.4, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_RateUs.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 0.8, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_RateUs.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.4, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_RemoveAds.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 0.8, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_RemoveAds.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.4, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Store.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 0.8, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Store.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.4, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Uses the same 0.2-second fade-then-scale pattern for the settings page. The fade of
    /// Btn_Mg_Set ends at 1.9 seconds and calls settingsTweenComplete.
    /// </summary>
    void SettingsIn()
    {
        print("Settings In");
        iTween.ScaleTo(Ttl_Settings.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Ttl_Settings.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.4, "easetype", "easeincubic"));

        iTween.ScaleTo(Panel_Settings.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Panel_Settings.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.8, "easetype", "easeincubic"));
        iTween.ScaleTo(settingsEyes.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(settingsEyes.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.8, "easetype", "easeincubic"));

        iTween.ScaleTo(Btn_Home_Set.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Home_Set.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Sound.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Sound.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Mg_Set.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Mg_Set.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic", "onComplete", "settingsTweenComplete", "onCompleteTarget", gameObject));

    }

    /// <summary>
    /// Fades all settings elements at once over 0.6 seconds, then shrinks them from 0.6 seconds; no
    /// callback is set.
    /// </summary>
    void SettingsOut()
    {
        print("Settings Out");
        iTween.ScaleTo(Ttl_Settings.gameObject, iTween.Hash("x",-0.02f,"y", -0.02f,"time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Ttl_Settings.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0.0, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Panel_Settings.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Panel_Settings.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(settingsEyes.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(settingsEyes.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Home_Set.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Home_Set.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Sound.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Sound.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Mg_Set.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Mg_Set.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Brings the store in, in 0.2-second steps: the title, then each offer panel with its eyes,
    /// then the three buy buttons, then Home and more-games. The fade of Btn_Mg_Store ends at 2.7
    /// seconds and calls storeTweenComplete.
    /// </summary>
    void StoreIn()
    {
        iTween.ScaleTo(Ttl_Store.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Ttl_Store.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.4, "easetype", "easeincubic"));

        //============================================
        iTween.ScaleTo(Panel_No_Ads.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Panel_No_Ads.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.8, "easetype", "easeincubic"));
        iTween.ScaleTo(storeEyes1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(storeEyes1.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.8, "easetype", "easeincubic"));
        //============================================
        iTween.ScaleTo(Panel_Unlock_Vehicles.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Panel_Unlock_Vehicles.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.0, "easetype", "easeincubic"));
        iTween.ScaleTo(storeEyes2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(storeEyes2.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.0, "easetype", "easeincubic"));
        //============================================
        iTween.ScaleTo(Panel_Unlock_All.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Panel_Unlock_All.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));
        iTween.ScaleTo(storeEyes3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(storeEyes3.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));
        //============================================
        iTween.ScaleTo(Btn_Buy_NoAds.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Buy_NoAds.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Buy_UnLckAlVec.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.8, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Buy_UnLckAlVec.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.6, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Buy_UnLckAll.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 2.0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Buy_UnLckAll.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.8, "easetype", "easeincubic"));
        //============================================
        iTween.ScaleTo(Btn_Home_Store.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 2.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Home_Store.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 2.0, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Mg_Store.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 2.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Mg_Store.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 2.2, "easetype", "easeincubic", "onComplete", "storeTweenComplete", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Hides all store elements together, with the same 0.6-second fade and delayed shrink as
    /// SettingsOut.
    /// </summary>
    void StoreOut()
    {
        iTween.ScaleTo(Ttl_Store.gameObject, iTween.Hash("x",-0.02f,"y", -0.02f,"time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Ttl_Store.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0.0, "easetype", iTween.EaseType.linear));

        //============================================
        iTween.ScaleTo(Panel_No_Ads.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Panel_No_Ads.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Panel_Unlock_Vehicles.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Panel_Unlock_Vehicles.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Panel_Unlock_All.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Panel_Unlock_All.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(storeEyes1.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(storeEyes1.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(storeEyes2.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(storeEyes2.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(storeEyes3.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(storeEyes3.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Buy_NoAds.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Buy_NoAds.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Buy_UnLckAlVec.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Buy_UnLckAlVec.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Buy_UnLckAll.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Buy_UnLckAll.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Home_Store.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Home_Store.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Mg_Store.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.6, "delay", 0.6, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(Btn_Mg_Store.gameObject, iTween.Hash("alpha", 0, "time", 0.6, "delay", 0, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Counts visits to the level page and shows a native unlock-all prompt on every third visit.
    /// Trace: a stored 0 becomes 1, then 2, then 3; at 3 the dialog opens and the stored value
    /// resets to 0. When all 12 levels are unlocked, it returns at once and the count is not
    /// stored.
    /// </summary>
    void RequestToBuyAllLevel(int _lSelectionIndex)
    {
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 12)
        {
            return;
        }
        // Written before the test, so the count survives when no dialog is shown.
        PlayerPrefs.SetInt("lSelectionIndex", _lSelectionIndex);
        if (_lSelectionIndex % 3 == 0)
        {
            print("Level Selection Native popup");
            MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Levels", "Do you want to Unlock All Levels?");
            // The user's answer reaches OnLevelsDialogClose through OnComplete.
            dialog.OnComplete += OnLevelsDialogClose;
            PlayerPrefs.SetInt("lSelectionIndex", 0);
        }
    }

    /// <summary>
    /// A YES starts the same unlock-all-levels purchase as Btn_UnlockAllLevels, allSkus index 1. A
    /// NO only logs, and any other result is ignored.
    /// </summary>
    private void OnLevelsDialogClose(MNDialogResult result)
    {
        switch (result)
        {
            case MNDialogResult.YES:
                GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
                Debug.Log("Yes button pressed");
                break;
            case MNDialogResult.NO:
                Debug.Log("No button pressed");
                break;
        }
    }

    /// <summary>
    /// Shows the level page at its first three tiles. It is reached through Invoke from the menu's
    /// Play button and directly from the truck page's Home button, and every call counts toward the
    /// purchase prompt.
    /// </summary>
    void SelectlevelIn()
    {
        // Reads the stored count and adds one for this visit before RequestToBuyAllLevel decides
        // whether to prompt.
        lSelectionIndex = PlayerPrefs.GetInt("lSelectionIndex");
        lSelectionIndex++;
        RequestToBuyAllLevel(lSelectionIndex);

        // With all 12 levels unlocked, the unlock-all button is deactivated, and no code in this
        // class activates it again.
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 12)
        {
            if (Btn_UnlockAllLevels.gameObject.activeInHierarchy)
            {
                Btn_UnlockAllLevels.gameObject.SetActive(false);
            }
        }

        iTween.ScaleTo(Ttl_SL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Ttl_SL.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.4, "easetype", "easeincubic"));

        iTween.ScaleTo(Btn_Back_SL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Back_SL.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.6, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Next_SL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Next_SL.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.8, "easetype", "easeincubic"));

        iTween.ScaleTo(Btn_Home_SL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Home_SL.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Mg_SL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Mg_SL.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));
        //====================================================
        iTween.ScaleTo(Btn_UnlockAllLevels.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_UnlockAllLevels.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));
        //====================================================
        iTween.ScaleTo(Levels[0].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        // Each of the three tile fades calls selLevTweenComplete, so it runs three times at the
        // same moment. Each call only writes the same page name.
        iTween.FadeTo(Levels[0].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic", "onComplete", "selLevTweenComplete", "onCompleteTarget", gameObject));

        iTween.ScaleTo(Levels[1].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Levels[1].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic", "onComplete", "selLevTweenComplete", "onCompleteTarget", gameObject));

        iTween.ScaleTo(Levels[2].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Levels[2].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic", "onComplete", "selLevTweenComplete", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Fades the level page controls from 0.2 seconds and shrinks them from 1 second. LevelsReset
    /// then hides all twelve tiles, whatever page was shown.
    /// </summary>
    void SelectLevelOut()
    {
        iTween.ScaleTo(Ttl_SL.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1.0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Ttl_SL.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Back_SL.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Back_SL.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Next_SL.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Next_SL.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Home_SL.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Home_SL.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_UnlockAllLevels.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_UnlockAllLevels.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Mg_SL.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Mg_SL.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));

        LevelsReset();
    }

    /// <summary>
    /// Fades each tile to 0 from 0.1 seconds and shrinks it to -0.02 from 0.5 seconds, so a later
    /// SelectlevelIn starts from a uniform hidden state.
    /// </summary>
    void LevelsReset()
    {
        for (int i = 0; i <= 11; i++)
        {
            iTween.ScaleTo(Levels[i].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[i].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Called after LevelsPlace is incremented. It hides the three tiles of the previous page and
    /// brings in the three of the new page. Going from page 2 to 3 hides Levels[6] to Levels[8] and
    /// shows Levels[9] to Levels[11].
    /// </summary>
    void LevelsPlacingNext()
    {
        if (LevelsPlace == 1)
        {
            iTween.ScaleTo(Levels[0].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[0].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[1].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[1].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[2].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[2].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));

            iTween.ScaleTo(Levels[3].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[3].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[4].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[4].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[5].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[5].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));

            // Leaving page 0 restores the Back arrow's normal colour.
            Btn_Back_SL.color = Released_Color;

        }
        if (LevelsPlace == 2)
        {
            iTween.ScaleTo(Levels[3].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[3].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[4].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[4].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[5].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[5].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));

            iTween.ScaleTo(Levels[6].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[6].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[7].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[7].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[8].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[8].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
        }
        if (LevelsPlace == 3)
        {
            iTween.ScaleTo(Levels[6].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[6].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[7].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[7].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[8].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[8].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));

            iTween.ScaleTo(Levels[9].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[9].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[10].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[10].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[11].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[11].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));

            // At the last page, the Next arrow is dimmed to alpha 0.2.
            Btn_Next_SL.color = new Vector4(0.5f, 0.5f, 0.5f, 0.2f);
        }

    }
    /// <summary>
    /// Mirrors LevelsPlacingNext and is called after LevelsPlace is decremented. It hides the later
    /// page's tiles and shows Levels[3p] to Levels[3p+2] for the new page p.
    /// </summary>
    void LevelsPlacingBack()
    {
        if (LevelsPlace == 0)
        {
            iTween.ScaleTo(Levels[3].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[3].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[4].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[4].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[5].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[5].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));

            iTween.ScaleTo(Levels[0].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[0].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[1].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[1].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[2].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[2].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));

            // Page 0 dims the Back arrow; the Next arrow is restored when leaving page 3.
            Btn_Back_SL.color = new Vector4(0.5f, 0.5f, 0.5f, 0.2f);
        }
        if (LevelsPlace == 1)
        {
            iTween.ScaleTo(Levels[6].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[6].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[7].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[7].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[8].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[8].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));

            iTween.ScaleTo(Levels[3].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[3].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[4].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[4].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[5].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[5].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
        }
        if (LevelsPlace == 2)
        {
            iTween.ScaleTo(Levels[9].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[9].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[10].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[10].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(Levels[11].gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.4, "delay", 0.5, "easetype", iTween.EaseType.linear));
            iTween.FadeTo(Levels[11].gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", iTween.EaseType.linear));

            iTween.ScaleTo(Levels[6].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[6].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[7].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[7].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));
            iTween.ScaleTo(Levels[8].gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(Levels[8].gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.2, "easetype", "easeincubic"));

            Btn_Next_SL.color = Released_Color;
        }

    }

    /// <summary>
    /// Uses the same every-third-visit prompt as RequestToBuyAllLevel, counted under
    /// sSelectionIndex. It stops counting once trucks 2 to 5 all read "true".
    /// </summary>
    void RequestToBuyAllTrains(int _sSelectionIndex)
    {

        if (PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true"
                 && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
        {
            return;
        }

        PlayerPrefs.SetInt("sSelectionIndex", _sSelectionIndex);
        if (_sSelectionIndex % 3 == 0)
        {
            print("Native Popup for unlock all Trains");
            MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Trains", "Do you want to Unlock All Trains?");
            dialog.OnComplete += OnTrainsDialogClose;
            PlayerPrefs.SetInt("sSelectionIndex", 0);
        }
    }

    /// <summary>
    /// A YES starts the unlock-all-trains purchase, allSkus index 2, the same as
    /// Btn_UnlockAllTrains. A NO only logs.
    /// </summary>
    private void OnTrainsDialogClose(MNDialogResult result)
    {
        switch (result)
        {
            case MNDialogResult.YES:
                GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
                Debug.Log("Yes button pressed");
                break;
            case MNDialogResult.NO:
                Debug.Log("No button pressed");
                break;
        }
    }

    /// <summary>
    /// Shows the truck page and resets the carousel to truck 1 on every entry. TruckSMove and
    /// checkPlayButtonLock run right after TruckCount is set, so the right model and play button
    /// are in place before the tweens reveal the controls.
    /// </summary>
    void TruckSelIn()
    {
        // Reads the stored count and adds one for this visit before RequestToBuyAllTrains decides
        // whether to prompt.
        sSelectionIndex = PlayerPrefs.GetInt("sSelectionIndex");
        sSelectionIndex++;
        RequestToBuyAllTrains(sSelectionIndex);

        if (PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true"
                 && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true"
                 && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true"
                 && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
        {
            // Deactivated only when all four truck keys read "true", and no code in this class
            // activates it again.
            if (Btn_UnlockAllTrains.gameObject.activeInHierarchy)
            {
                Btn_UnlockAllTrains.gameObject.SetActive(false);
            }
        }

        TruckCount = 1;
        TruckSMove();
        checkPlayButtonLock();

        iTween.ScaleTo(Ttl_Ts.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Ttl_Ts.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.6, "easetype", "easeincubic"));

        iTween.ScaleTo(TrainName_Ts.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(TrainName_Ts.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.8, "easetype", "easeincubic"));

        // The lock info comes in with no delay, ahead of the other controls.
        iTween.ScaleTo(TrainLockInfo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(TrainLockInfo.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0, "easetype", "easeincubic"));

        iTween.ScaleTo(Btn_Next_Ts.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Next_Ts.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));
        iTween.ScaleTo(Btn_Back_Ts.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.4, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Back_Ts.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));

        iTween.ScaleTo(Btn_Home_Ts.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Home_Ts.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic"));
        //==================================================
        iTween.ScaleTo(Btn_UnlockAllTrains.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_UnlockAllTrains.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic"));
        //==================================================
        iTween.ScaleTo(TruckPlayBtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.6, "easetype", iTween.EaseType.easeOutElastic));
        // The play button's fade ends at 1.9 seconds and calls selTruTweenComplete; only after
        // that are releases handled as the truck page.
        iTween.FadeTo(TruckPlayBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.4, "easetype", "easeincubic", "onComplete", "selTruTweenComplete", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Hides every truck page control, fading from 0.2 seconds and shrinking from 1 second. The
    /// active truck model stays as it was.
    /// </summary>
    void TruckSelOut()
    {
        iTween.ScaleTo(Ttl_Ts.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Ttl_Ts.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Home_Ts.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Home_Ts.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_UnlockAllTrains.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_UnlockAllTrains.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(TruckPlayBtn.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(TruckPlayBtn.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(TrainName_Ts.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(TrainName_Ts.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(TrainLockInfo.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(TrainLockInfo.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(Btn_Next_Ts.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Next_Ts.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Back_Ts.gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(Btn_Back_Ts.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Activates only Trucks[TruckCount - 1] and shades the arrows at the ends of the list. Back is
    /// dimmed at truck 1 and restored at 2; Next is restored at 4 and dimmed at 5. Truck 3 leaves
    /// both arrow colours unchanged. Trucks needs at least five entries.
    /// </summary>
    void TruckSMove()
    {
        if (TruckCount == 1)
        {
            Trucks[0].gameObject.SetActive(true);
            Trucks[1].gameObject.SetActive(false);
            Trucks[2].gameObject.SetActive(false);
            Trucks[3].gameObject.SetActive(false);
            Trucks[4].gameObject.SetActive(false);
            Btn_Back_Ts.guiTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0.2f);
        }
        if (TruckCount == 2)
        {
            Trucks[0].gameObject.SetActive(false);
            Trucks[1].gameObject.SetActive(true);
            Trucks[2].gameObject.SetActive(false);
            Trucks[3].gameObject.SetActive(false);
            Trucks[4].gameObject.SetActive(false);
            Btn_Back_Ts.guiTexture.color = Released_Color;
        }
        if (TruckCount == 3)
        {
            Trucks[0].gameObject.SetActive(false);
            Trucks[1].gameObject.SetActive(false);
            Trucks[2].gameObject.SetActive(true);
            Trucks[3].gameObject.SetActive(false);
            Trucks[4].gameObject.SetActive(false);
        }
        if (TruckCount == 4)
        {
            Trucks[0].gameObject.SetActive(false);
            Trucks[1].gameObject.SetActive(false);
            Trucks[2].gameObject.SetActive(false);
            Trucks[3].gameObject.SetActive(true);
            Trucks[4].gameObject.SetActive(false);
            Btn_Next_Ts.guiTexture.color = Released_Color;
        }
        if (TruckCount == 5)
        {
            Trucks[0].gameObject.SetActive(false);
            Trucks[1].gameObject.SetActive(false);
            Trucks[2].gameObject.SetActive(false);
            Trucks[3].gameObject.SetActive(false);
            Trucks[4].gameObject.SetActive(true);
            Btn_Next_Ts.guiTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0.2f);
        }
    }
}
