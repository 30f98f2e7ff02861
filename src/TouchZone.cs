/*
 * Runs the menu flow and on-screen touch input for a bike game. Start reads the page address,
 * records its host, and checks it against a list of sites to decide whether to hide the logo. It
 * then sets up the staggered slide-in of the main menu. Button handlers switch which panels are
 * active, set menuState, change Time.timeScale and start or stop sounds through SoundControl.
 * Update polls the login state and maps Escape to a "back" action for each state. The static
 * bBreakCoroutine flag lets any later menu change cancel a pending fail or complete transition in
 * MenuSwitchWait.
 */
using UnityEngine;
using System.Collections;

public class TouchZone : MonoBehaviour{

    private PlayerPrefsData playerPrefsData;
    private SoundControl soundControl;

    /// <summary>
    /// Held or clicked control flags that are read outside this class. The Press methods set them
    /// and the Release methods clear them; ResetAll clears all of them at once.
    /// </summary>
    public bool
    bFlipBack,bFlipFront,bAccelerate,bBrake,bStunt1,bStunt2,bStunt3,bPause,bReset;


    private enum MenuState { MainMenu,Instructions,PlayerSelection,LevelSelection,Pause,Settings,LevelFail,LevelComplete,InGame,GameComplete,LevelTransition }
    /// <summary>
    /// Tracks which screen is showing, so that Escape in Update can pick the matching back action.
    /// DisableAllMenu never changes it, so each handler sets it itself.
    /// </summary>
    private MenuState menuState;

    public Transform inGame;
    public Transform mainMenu;
    public Transform playerSelectionMenu;
    public Transform levelSelectMenu;
    public Transform instructionsMenu;
    public Transform pauseMenu;
    public Transform levelFailMenu;
    public Transform levelCompleteMenu;
    public Transform gameCompleteMenu;
    public Transform settingsMenu;
    public Transform playMenu;

    /// <summary>
    /// Menu items that slide in when the main menu opens. Start gives each one its TweenPosition
    /// target and delay.
    /// </summary>
    public GameObject[] menuObjectsTween;
    public Vector3[] menuPositions;

    /// <summary>
    /// When true, a running MenuSwitchWait stops at its next check. Home, garage, reset and load
    /// set it to true, and a fail or complete display clears it first.
    /// </summary>
    public static bool bBreakCoroutine;
    /// <summary>
    /// Records whether settings were opened from the main menu (true) or from pause (false).
    /// ExitSettings uses it to choose where to return.
    /// </summary>
    private bool bSettingsHome;

    public GameObject instructionsHome;
    public GameObject instructionsPlay;
    /// <summary>
    /// Being static, it keeps its value across instances of this component, so LevelInstructions
    /// shows the in-level instructions only once.
    /// </summary>
    public static bool bInstructionsDisplayed;

    public GameObject crashed;

    private bool isY8;
    private int adCount = 3;

    private string[] y8sites = new string[6];

    public GameObject isLoggedIn;
    public GameObject isLoggedOut;
    public UILabel username;

    /// <summary>
    /// Records whether the last data load was local (true) or online (false).
    /// </summary>
    public static bool bLocal = true;

    void Start()
    {
        string absoluteURL = Application.absoluteURL;

        if (absoluteURL.StartsWith("http://"))
        {
            absoluteURL = absoluteURL.Remove(0, 7);
        }
        else if (absoluteURL.StartsWith("https://"))
        {
            absoluteURL = absoluteURL.Remove(0, 8);
        }

        if (absoluteURL.StartsWith("www."))
        {
            absoluteURL = absoluteURL.Remove(0, 4);
        }

        // Copies characters up to, but not including, the first '/'. In the example this yields
        // "example.org"; a port such as ":8080" would be kept. The characters are appended to
        // whatever the static field already holds.
        for (int i = 0; i < absoluteURL.Length; i++)
        {
            Y8Logo.domainName += absoluteURL[i];
            if(i + 1 >= absoluteURL.Length || absoluteURL[i + 1] == '/')
            {
                break;
            }
        }

        y8sites[0] = "y8.com";
        y8sites[1] = "portal-two.example";
        y8sites[2] = "portal-three.example";
        y8sites[3] = "id.net";
        y8sites[4] = "portal-four.example";
        y8sites[5] = "file:///E:/S";

        // Must run after the list above is filled, because CheckForURL reads y8sites.
        isY8 = CheckForURL();

        menuState = MenuState.MainMenu;

        playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();

        soundControl = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>();

        // Each tween's "to" is set to the object's current local position, so the slide ends where
        // the object was laid out. Delays grow by 0.12 s per item, but the last item reuses the
        // previous item's delay: with four items the delays are 0, 0.12, 0.24 and 0.24.
        for (int i = 0; i < menuObjectsTween.Length; i++)
        {
            menuObjectsTween[i].GetComponent<TweenPosition>().to = menuObjectsTween[i].transform.localPosition;
            menuObjectsTween[i].GetComponent<TweenPosition>().duration = 0.2f;

            if(i < menuObjectsTween.Length - 1)
            {
                menuObjectsTween[i].GetComponent<TweenPosition>().delay = 0.12f * i;
            }
            else
            {
                menuObjectsTween[i].GetComponent<TweenPosition>().delay = 0.12f * (i - 1);
            }
            menuObjectsTween[i].SetActive(false);
            
        }
        
        StartMenuAnimation();

        if(isY8)
        {
            Y8Logo.disableLogo = true;
        }
        else
        {
            Y8Logo.disableLogo = false;
        }
    }

    /// <summary>
    /// Shows the nickname and the logged-in panel while a user is logged in; otherwise it shows "-"
    /// and the logged-out panel. This check runs every frame.
    /// </summary>
    void Update()
    {
        if (Idnet.User.LoggedIn())
        {
            username.text = Idnet.User.Current.Nickname;
            isLoggedIn.SetActive(true);
            isLoggedOut.SetActive(false);
        }
        else
        {
            username.text = "-";
            isLoggedIn.SetActive(false);
            isLoggedOut.SetActive(true);
        }

        // The Delete key clears the saved player data.
        if (Input.GetKeyUp(KeyCode.Delete))
        {
            playerPrefsData.Delete();
        }

        // Escape acts as a back key. MainMenu has no case, so Escape does nothing there.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            switch(menuState)
            {
                case MenuState.Instructions:
                    // An active Play button means the instructions were opened from inside a
                    // level, so Escape resumes play. Otherwise they were opened from the main
                    // menu, and Escape returns there.
                    if (instructionsPlay.activeSelf)
                    {
                        PlayInstructions();
                    }
                    else
                    {
                        CloseInstructions();
                    }
                    break;
                case MenuState.PlayerSelection:
                    ClickHome();
                    break;
                case MenuState.LevelSelection:
                    ClickGarage();
                    break;
                case MenuState.Pause:
                    Resume();
                    break;
                case MenuState.Settings:
                    ClickHome();
                    break;
                case MenuState.LevelFail:
                    ClickHome();
                    break;
                case MenuState.LevelComplete:
                    ClickHome();
                    break;
                case MenuState.InGame:
                    Pause();
                    break;
                case MenuState.GameComplete:
                    ClickHome();
                    break;
                case MenuState.LevelTransition:
                    ClickHome();
                    break;
            }
        }
    }

    /// <summary>
    /// Hides every panel and silences the bike, crash and cheer sounds. It does not set menuState
    /// or the time scale; callers handle those.
    /// </summary>
    private void DisableAllMenu()
    {
        playMenu.gameObject.SetActive(false);
        soundControl.StopAllSounds();
        inGame.gameObject.SetActive(false);
        playerSelectionMenu.gameObject.SetActive(false);
        levelSelectMenu.gameObject.SetActive(false);
        instructionsMenu.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(false);
        levelFailMenu.gameObject.SetActive(false);
        levelCompleteMenu.gameObject.SetActive(false);
        gameCompleteMenu.gameObject.SetActive(false);
        mainMenu.gameObject.SetActive(false);
        settingsMenu.gameObject.SetActive(false);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeMove);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeLeave);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);
        soundControl.Stop_OtherSounds((int)OtherSounds.Crash);
        soundControl.Stop_OtherSounds((int)OtherSounds.Cheer);
    }

    /// <summary>
    /// Clears all input flags and the static pause flag in SoundControl.
    /// </summary>
    public void ResetAll()
    {
        bFlipBack = bFlipFront = bAccelerate = bBrake = bStunt1 = bStunt2 = bStunt3 = false;
        bPause = bReset = false;
        SoundControl.bPaused = false;
    }

    public void PressAccelerate()
    {
        bAccelerate = true;
    }

    public void ReleaseAccelerate()
    {
        bAccelerate = false;
    }

    public void PressBrake()
    {
        bBrake = true;
    }

    public void ReleaseBrake()
    {
        bBrake = false;
    }

    public void PressFlipBack()
    {
        bFlipBack = true;
    }

    public void ReleaseFlipBack()
    {
        bFlipBack = false;
    }

    public void PressFlipFront()
    {
        bFlipFront = true;
    }

    public void ReleaseFlipFront()
    {
        bFlipFront = false;
    }

    /// <summary>
    /// Stunt clicks only latch their flag to true, and only while the bike is controllable. Nothing
    /// here sets a stunt flag back to false except ResetAll.
    /// </summary>
    public void ClickStunt1()
    {
        if(Motorcycle_Controller.isControllable)
            bStunt1 = true;
    }

    public void ClickStunt2()
    {
        if (Motorcycle_Controller.isControllable)
            bStunt2 = true;
    }

    public void ClickStunt3()
    {
        if (Motorcycle_Controller.isControllable)
            bStunt3 = true;
    }

    /// <summary>
    /// Puts every tween back at its start and hides its object. MenuAnim then reactivates the
    /// objects so the slide-in plays again.
    /// </summary>
    public void StartMenuAnimation()
    {
        for (int i = 0; i < menuObjectsTween.Length; i++)
        {
            menuObjectsTween[i].GetComponent<TweenPosition>().ResetToBeginning();
            menuObjectsTween[i].SetActive(false);
        }
        
        StartCoroutine(MenuAnim());

        menuState = MenuState.MainMenu;
    }

    /// <summary>
    /// Returns to the main menu from any screen. When CakeFactory.iCurrentLevel is 0 or more, the
    /// level is reloaded first. Setting bBreakCoroutine cancels a pending fail or complete
    /// transition. The spawned "EmptyGameObject(Clone)" is destroyed if it exists, and the object
    /// tagged MonsterTruck is deactivated.
    /// </summary>
    public void ClickHome()
    {
        SoundControl.bSettingsMenu = false;
        SoundControl.bPaused = true;
        Time.timeScale = 1.0f;

        if (CakeFactory.iCurrentLevel >= 0)
        {
            GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().LoadLevel();
        }

        DisableAllMenu();

        mainMenu.gameObject.SetActive(true);
        Time.timeScale = CakeFactory.fDefaultTimeScale = 1.0f;

        menuState = MenuState.MainMenu;

        StartMenuAnimation();

        soundControl.Play_Music_Menu();
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeMove);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeLeave);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);
        soundControl.bikeSounds[(int)BikeSounds.BikeIdle].volume = 0f;

        bBreakCoroutine = true;

        GameObject temp = GameObject.Find("EmptyGameObject(Clone)");
        if(temp)
        {
            Destroy(temp);
        }

        SetWallPhysics.bPlaySound = false;
        GameObject.FindGameObjectWithTag("MonsterTruck").SetActive(false);
    }

    /// <summary>
    /// Freezes scaled time, which also stops coroutines waiting on WaitForSeconds. It then swaps
    /// the in-game panel for the pause panel and stops all music and sounds.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0f;
        inGame.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(true);
        menuState = MenuState.Pause;
        SoundControl.bPaused = true;
        soundControl.StopAllMusic();
        soundControl.StopAllSounds();
        CollisionSound.bPlaySound = false;
    }

    /// <summary>
    /// Restores CakeFactory.fDefaultTimeScale rather than a fixed 1. Game music is set to a quarter
    /// of the music level: 0.8 gives 0.2.
    /// </summary>
    public void Resume()
    {
        Time.timeScale = CakeFactory.fDefaultTimeScale;
        SoundControl.bPaused = false;
        DisableAllMenu();
        inGame.gameObject.SetActive(true);
        menuState = MenuState.InGame;
        soundControl.Play_BikeSounds((int)BikeSounds.BikeIdle);
        soundControl.gameBGM.volume = SoundControl.fMusicLevel / 4f;
        if (!CameraTarget.bDisableGameBGM)
        {
            soundControl.Play_Music_Game();
        }
        CollisionSound.bPlaySound = false;
    }

    /// <summary>
    /// Resume runs first so the time scale and panels are back to normal before the level reloads.
    /// bBreakCoroutine then cancels any pending fail or complete transition.
    /// </summary>
    public void Reset()
    {
        Resume();
        GameObject temp = GameObject.Find("EmptyGameObject(Clone)");
        if (temp)
        {
            Destroy(temp);
        }
        crashed.SetActive(false);
        GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().LoadLevel();
        bBreakCoroutine = true;
    }

    public void ClickPlayFromMenu()
    {
        playMenu.gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens player selection without loading any data. The volume line restores the idle bike
    /// sound that ClickHome set to zero.
    /// </summary>
    public void ClickGarage()
    {
        DisableAllMenu();

        SoundControl.bPaused = false;
        bBreakCoroutine = true;
        
        mainMenu.gameObject.SetActive(false);
        playerSelectionMenu.gameObject.SetActive(true);
        levelSelectMenu.gameObject.SetActive(false);

        menuState = MenuState.PlayerSelection;

        soundControl.bikeSounds[(int)BikeSounds.BikeIdle].volume = SoundControl.fSoundLevel;
    }

    public void PlayLocal()
    {
        StartCoroutine(LoadLocalData());
    }

    /// <summary>
    /// If no user is logged in, this only starts the login. The player must press again once logged
    /// in for online data to load.
    /// </summary>
    public void PlayOnline()
    {
        if (Idnet.User.LoggedIn())
        {
            StartCoroutine(LoadOnlineData());
        }
        else
        {
            GetComponent<IDNetScript>().Login();
        }
    }

    /// <summary>
    /// The flag is cleared before the load starts, so a true value left from an earlier load cannot
    /// end the wait at once. The loop checks it once per frame. If the flag is never set, the
    /// coroutine keeps waiting and the menu does not switch.
    /// </summary>
    IEnumerator LoadLocalData()
    {
        PlayerPrefsData.bDataLoaded = false;
        playerPrefsData.LoadLocalData();
        while (!PlayerPrefsData.bDataLoaded)
        {
            yield return null;
        }
        bLocal = true;
        DisableAllMenu();

        SoundControl.bPaused = false;
        bBreakCoroutine = true;

        mainMenu.gameObject.SetActive(false);
        playerSelectionMenu.gameObject.SetActive(true);
        levelSelectMenu.gameObject.SetActive(false);

        menuState = MenuState.PlayerSelection;

        soundControl.bikeSounds[(int)BikeSounds.BikeIdle].volume = SoundControl.fSoundLevel;
    }


    /// <summary>
    /// Same sequence as LoadLocalData, except that it loads online data and sets bLocal to false.
    /// </summary>
    IEnumerator LoadOnlineData()
    {
        PlayerPrefsData.bDataLoaded = false;
        playerPrefsData.LoadOnlineData();
        while (!PlayerPrefsData.bDataLoaded)
        {
            yield return null;
        }
        bLocal = false;
        DisableAllMenu();

        SoundControl.bPaused = false;
        bBreakCoroutine = true;

        mainMenu.gameObject.SetActive(false);
        playerSelectionMenu.gameObject.SetActive(true);
        levelSelectMenu.gameObject.SetActive(false);

        menuState = MenuState.PlayerSelection;

        soundControl.bikeSounds[(int)BikeSounds.BikeIdle].volume = SoundControl.fSoundLevel;
    }
    /// <summary>
    /// Opens the instructions from the main menu with the Home button shown. The Play button is
    /// hidden so Escape and the buttons lead back to the menu.
    /// </summary>
    public void ClickInstructions()
    {
        instructionsMenu.gameObject.SetActive(true);
        mainMenu.gameObject.SetActive(false);
        menuState = MenuState.Instructions;

        instructionsPlay.SetActive(false);
        instructionsHome.SetActive(true);
    }

    /// <summary>
    /// Shows the instructions over a level the first time only, then freezes time through
    /// TimeScaleZero.
    /// </summary>
    public void LevelInstructions()
    {
        if(!bInstructionsDisplayed)
        {
            inGame.gameObject.SetActive(false);
            instructionsMenu.gameObject.SetActive(true);
            menuState = MenuState.Instructions;

            instructionsPlay.SetActive(true);
            instructionsHome.SetActive(false);
            StartCoroutine(TimeScaleZero());
            bInstructionsDisplayed = true;
            soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);
        }
    }

    /// <summary>
    /// Waits until the end of the current frame before setting the time scale to 0, so the frame
    /// that opened the panel finishes at normal speed.
    /// </summary>
    IEnumerator TimeScaleZero()
    {
        yield return new WaitForEndOfFrame();
        Time.timeScale = 0f;
    }

    public void CloseInstructions()
    {
        mainMenu.gameObject.SetActive(true);
        instructionsMenu.gameObject.SetActive(false);
        menuState = MenuState.MainMenu;
    }

    /// <summary>
    /// Closes the in-level instructions and restarts time at 1.
    /// </summary>
    public void PlayInstructions()
    {
        Time.timeScale = 1f;
        instructionsMenu.gameObject.SetActive(false);
        inGame.gameObject.SetActive(true);
        menuState = MenuState.InGame;
    }

    public void ClickMoreGames()
    {
        // The host found in Start is passed as the utm_source query value.
        Application.OpenURL("http://www.y8.com/?utm_source=" + Y8Logo.domainName + "&utm_medium=g_moregames&utm_campaign=Stunt_Monster_3D");
    }

    public void ClickSettings()
    {
        mainMenu.gameObject.SetActive(false);
        settingsMenu.gameObject.SetActive(true);
        menuState = MenuState.Settings;
        bSettingsHome = true;

        SoundControl.bSettingsMenu = true;
    }

    /// <summary>
    /// Keeps time frozen and plays menu music while settings are open over a paused game.
    /// ExitSettings stops that music again when returning to pause.
    /// </summary>
    public void ClickSettingsFromPause()
    {
        Time.timeScale = 0f;
        pauseMenu.gameObject.SetActive(false);
        settingsMenu.gameObject.SetActive(true);
        menuState = MenuState.Settings;
        bSettingsHome = false;
        soundControl.Play_Music_Menu();

        SoundControl.bSettingsMenu = true;
    }

    /// <summary>
    /// Saves the settings before leaving. A return to the main menu goes through ClickHome, which
    /// also reloads the current level if there is one.
    /// </summary>
    public void ExitSettings()
    {
        playerPrefsData.Save();

        if (bSettingsHome)
        {
            ClickHome();
        }
        else
        {
            settingsMenu.gameObject.SetActive(false);
            pauseMenu.gameObject.SetActive(true);
            menuState = MenuState.Pause;
            soundControl.StopAllMusic();
        }

        SoundControl.bSettingsMenu = false;
    }

    public void ClickPlayFromPlayerSelection()
    {
        DisableAllMenu();
        playerSelectionMenu.gameObject.SetActive(false);
        levelSelectMenu.gameObject.SetActive(true);
        menuState = MenuState.LevelSelection;

        StartCoroutine(LevelMenuSwitch());
    }

    /// <summary>
    /// Waits until the end of the frame so the level menu is active before paging it. With more
    /// than 9 unlocked levels, for example 10, it calls RightPressed once.
    /// </summary>
    IEnumerator LevelMenuSwitch()
    {
        yield return new WaitForEndOfFrame();
        if(playerPrefsData.GetUnlockedLevelCount() > 9)
        {
            gameObject.GetComponent<LevelLoader>().RightPressed();
        }
    }

    /// <summary>
    /// Starts play at normal speed with game music at a quarter of the music level.
    /// </summary>
    public void ClickLevel()
    {
        DisableAllMenu();
        Time.timeScale = 1.0f;
        crashed.SetActive(false);
        inGame.gameObject.SetActive(true);
        menuState = MenuState.InGame;
        soundControl.gameBGM.volume = SoundControl.fMusicLevel / 4f;
        soundControl.Play_Music_Game();
    }

    public void DisplayGameComplete()
    {
        DisableAllMenu();
        Time.timeScale = 1.0f;
        gameCompleteMenu.gameObject.SetActive(true);
        menuState = MenuState.GameComplete;
    }

    /// <summary>
    /// bBreakCoroutine is cleared first so that a true value left from earlier does not cancel this
    /// transition at its first check. A fail waits 3 s with slowdown; the state, level-fail flag
    /// and bike sounds change at once.
    /// </summary>
    public void DisplayLevelFailed()
    {
        bBreakCoroutine = false;

        StartCoroutine
            (MenuSwitchWait
            (
                inGame.gameObject,
                levelFailMenu.gameObject,
                3.0f,
                true
            )
            );

        crashed.SetActive(true);
        menuState = MenuState.LevelFail;
        CakeFactory.bLevelFail = true;
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeMove);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeLeave);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);
    }

    /// <summary>
    /// Same as a fail, but it waits 2 s with no slowdown and does not show the crashed marker.
    /// </summary>
    public void DisplayLevelComplete()
    {
        bBreakCoroutine = false;

        StartCoroutine
            (MenuSwitchWait
                (
                    inGame.gameObject,
                    levelCompleteMenu.gameObject,
                    2.0f,
                    false
                )
            );
        menuState = MenuState.LevelComplete;
        CakeFactory.bLevelComplete = true;
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeMove);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeLeave);
        soundControl.Stop_BikeSounds((int)BikeSounds.BikeIdle);
    }

    /// <summary>
    /// When bTimeScale is true, the scale is lowered to about 0.6, then the coroutine waits time/3.
    /// The scale is raised back to at least 1, then it waits time/2. With time 3 the waits are 1 s
    /// and 1.5 s of scaled time. Otherwise it waits the full time. After each wait, a true
    /// bBreakCoroutine ends the coroutine before any panel changes.
    /// </summary>
    IEnumerator MenuSwitchWait(GameObject current,GameObject next,float time,bool bTimeScale)
    {
        if (bTimeScale)
        {
            while (Time.timeScale > 0.6f)
            {
                Time.timeScale -= Time.deltaTime;
            }
            
            yield return new WaitForSeconds(time / 3.0f);
            if (bBreakCoroutine)
                yield break;

            while (Time.timeScale < 1.0f)
            {
                Time.timeScale += Time.deltaTime;
            }

            yield return new WaitForSeconds(time / 2.0f);
            if (bBreakCoroutine)
                yield break;
        }
        else
        {
            yield return new WaitForSeconds(time);
            adCount--;

            if(adCount <= 0)
            {
                adCount = 3;
            }

        }
        if (bBreakCoroutine)
            yield break;

        Time.timeScale = 1f;
        if (bBreakCoroutine)
            yield break;

        Debug.Log(bBreakCoroutine);

        // Swaps the in-game panel for the result panel. It sets crash and cheer volumes to a
        // seventh of the sound level (0.7 gives 0.1) and clears the crash marker, the clone and
        // the truck.
        current.SetActive(false);
        next.SetActive(true);
        soundControl.Play_Music_Menu();
        soundControl.otherSounds[(int)OtherSounds.Crash].volume = SoundControl.fSoundLevel / 7f;
        soundControl.otherSounds[(int)OtherSounds.Cheer].volume = SoundControl.fSoundLevel / 7f;
        CollisionSound.bPlaySound = false;
        soundControl.StopAllSounds();

        crashed.SetActive(false);

        GameObject temp = GameObject.Find("EmptyGameObject(Clone)");
        if (temp)
        {
            Destroy(temp);
        }

        SetWallPhysics.bPlaySound = false;
        GameObject.FindGameObjectWithTag("MonsterTruck").SetActive(false);

        // Marks the transition as finished. Until another fail or complete clears the flag, any
        // pending switch is cancelled.
        bBreakCoroutine = true;
    }

    /// <summary>
    /// Enables every tween in the same frame. The staggered delays set in Start create the
    /// one-after-another slide-in.
    /// </summary>
    IEnumerator MenuAnim()
    {
        for (int i = 0; i < menuObjectsTween.Length; i++)
        {
            menuObjectsTween[i].GetComponent<TweenPosition>().enabled = true;
            menuObjectsTween[i].SetActive(true);
        }

        soundControl.ResetMenuMusicVolume();

        yield return null;
    }

    private void ExitMenu()
    {
        DisableAllMenu();
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Sets the selected rider index to -1 and clears both garage blink flags.
    /// </summary>
    public void ResetRider()
    {
        CakeFactory.iSelectedRider = -1;
        GarageBlink.bGarage1 = GarageBlink.bGarage2 = false;
    }

    public void VisitWebSite()
    {
        Application.OpenURL("http://www.studio-site.example");
    }

    /// <summary>
    /// True if the trimmed host is a known portal or one of its subdomains, or absoluteURL begins
    /// with a known local path. It is used to turn off the TELMERIA logo.
    /// </summary>
    private bool CheckForURL()
    {
        
        for (int i = 0; i < y8sites.Length; i++)
        {
            if(Y8Logo.domainName == y8sites[i] || Y8Logo.domainName.EndsWith("." + y8sites[i]) || Application.absoluteURL.StartsWith(y8sites[i]))
            {
                return true;
            }
        }

        return false;
    }
}
