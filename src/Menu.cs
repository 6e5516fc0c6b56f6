/*
 * Runs the front-end menu flow as a set of UI button handlers, each hiding one panel, showing the
 * next and setting the bool flag for the panel it opened. The race buttons store the tournament
 * and race number in GameManager, swap music and cameras, and open bull selection. Picking a bull
 * then opens the game panel and asks OpponentSpawnr to spawn an opponent for those stored numbers.
 * The unlock handlers spend coins and save the result to PlayerPrefs. QuitNo reads the panel flags
 * to reopen whatever screen was showing when the quit dialog appeared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{

    public GameObject mainMenu;
    public GameObject quitMenu;
    public GameObject tutorial;
    public GameObject optionMenu;
    /// <summary>
    /// Each panel flag is true while its panel is open through these handlers. QuitNo checks them
    /// in field order from m_menu to game_panel and restores only the first one that is set, so
    /// leaving a stale flag set would reopen the wrong screen.
    /// </summary>
    public bool m_menu;
    public bool o_menu;
    public GameObject tournamentSelectionMenu;
    public bool t_menu;
    public GameObject firstTournamentRacePanel;
    public bool ftr_panel;
    public GameObject secondTournamentRacePanel;
    public bool str_panel;
    public GameObject thirdTournamentRacePanel;
    public bool ttr_panel;
    public GameObject playerSelectionPanel;
    public bool ps_panel;
    public GameObject gamePanel;
    public bool game_panel;
    public GameObject unlockPanel;
    public Text unlockText;
    public GameObject player2Lock;
    public GameObject player3Lock;
    public GameObject player4Lock;
    public GameObject soundOn;
    public GameObject soundOff;
    public GameObject pauseBtn;
    public GameObject bullSelectionCam;
    public GameObject bull1;
    public GameObject bull2;
    public GameObject bull3;
    public GameObject bull4;
    public Button rightBtn;
    public Button leftBtn;
    public GameObject firstPlayerBtn;
    public GameObject secondPlayerBtn;
    public GameObject thirdPlayerBtn;
    public GameObject fourthPlayerBtn;

    /// <summary>
    /// Set in Awake to the latest Menu instance, so only one Menu is expected per scene.
    /// </summary>
    private static Menu instance;

    public static Menu Instance
    {
        get
        {
            return instance;
        }

    }
    public void Awake()
    {

        instance = this;
    }
    /// <summary>
    /// Resets the flags so only the main menu counts as open. It also stops the screen from dimming
    /// and copies the saved coin total into its text. GameManager.Instance must already be set when
    /// this runs.
    /// </summary>
    void Start()
    {

        m_menu = true;
        o_menu = false;
        t_menu = false;
        ftr_panel = false;
        str_panel = false;
        ttr_panel = false;
        ps_panel = false;
        game_panel = false;
        leftBtn.interactable = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GameManager.Instance.totalCoinsText.text = "" + GameManager.Instance.totalCoins;
    }
    /// <summary>
    /// Input.GetKey is true on every frame the key is held, so the check that quitMenu is still
    /// hidden stops the dialog and the ad request from repeating each frame. The ad is skipped once
    /// the "noads" preference is nonzero; a missing key reads as 0.
    /// </summary>
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape) && mainMenu.activeSelf && !quitMenu.activeSelf)
        {
            quitMenu.SetActive(true);
            if (PlayerPrefs.GetInt("noads", 0) == 0)
            {
                AdsManager.Instance.ShowUnityAdmobHeyzap();
            }
        }
    }
    /// <summary>
    /// Opens the tournament list from the main menu and updates both flags so QuitNo knows where to
    /// return.
    /// </summary>
    public void Play()
    {

        mainMenu.SetActive(false);
        m_menu = false;
        tournamentSelectionMenu.SetActive(true);
        t_menu = true;
    }
    /// <summary>
    /// Opens the options panel; Back reverses it.
    /// </summary>
    public void Options()
    {

        mainMenu.SetActive(false);
        m_menu = false;
        optionMenu.SetActive(true);
        o_menu = true;
    }
    /// <summary>
    /// Returns from a finished race to the race list of the current tournament. It sets the time
    /// scale back to 1 and turns the menu camera back on. It destroys the spawned opponent and
    /// player and hides whichever of the win or lose panels is showing. It clears raceEnd so the
    /// next race can end again. A tournament value other than 1, 2 or 3 leaves no race panel open.
    /// The panel flags are not changed here.
    /// </summary>
    public void Next()
    {
        Time.timeScale = 1;
        GameManager.Instance.MenuCam.SetActive(true);
        Destroy(OpponentSpawnr.Instance.oppnent);
        Destroy(GameManager.Instance.player);
        if (EndPoint.Instance.WinPanel.activeSelf)
        {
            EndPoint.Instance.WinPanel.SetActive(false);
        }
        else if (EndPoint.Instance.LosePanel.activeSelf)
        {
            EndPoint.Instance.LosePanel.SetActive(false);
        }
        GameManager.Instance.raceEnd = false;
        mainMenu.SetActive(false);
        if (GameManager.Instance.tournament == 1)
        {
            firstTournamentRacePanel.SetActive(true);
        }
        else if (GameManager.Instance.tournament == 2)
        {
            secondTournamentRacePanel.SetActive(true);
        }
        else if (GameManager.Instance.tournament == 3)
        {
            thirdTournamentRacePanel.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the app's store page through Application.OpenURL.
    /// </summary>
    public void Rate()
    {
        Application.OpenURL(
         "https://play.google.com/store/apps/details?id=com.example.bullracing");

    }
    /// <summary>
    /// Opens the publisher's store listing.
    /// </summary>
    public void MoreApps()
    {

        Application.OpenURL(
         "https://play.google.com/store/apps/developer?id=Example%20Studio");
    }

    /// <summary>
    /// Passes a title and the same store page link to SocialNetworks.ShareURL.
    /// </summary>
    public void Share()
    {

        SocialNetworks.ShareURL("Farm animals: Bull Racing", "https://play.google.com/store/apps/details?id=com.example.bullracing");
    }
    /// <summary>
    /// Application.Quit closes the built player and has no effect inside the editor.
    /// </summary>
    public void QuitYes()
    {

        Application.Quit();

    }
    /// <summary>
    /// Closes the quit dialog and sets the time scale back to 1. It then reopens the first panel
    /// whose flag is set, in the same order as the field list. Separately, it reshows the pause
    /// menu when PauseController reports p_menu. For example, during a paused race with game_panel
    /// and p_menu both true, both the game panel and the pause menu come back.
    /// </summary>
    public void QuitNo()
    {
        Time.timeScale = 1;
        quitMenu.SetActive(false);
        if (m_menu)
        {
            mainMenu.SetActive(true);
        }
        else if (o_menu)
        {
            optionMenu.SetActive(true);
        }
        else if (t_menu)
        {
            tournamentSelectionMenu.SetActive(true);
        }
        else if (ftr_panel)
        {
            firstTournamentRacePanel.SetActive(true);
        }
        else if (str_panel)
        {
            secondTournamentRacePanel.SetActive(true);
        }
        else if (ttr_panel)
        {
            thirdTournamentRacePanel.SetActive(true);
        }
        else if (ps_panel)
        {
            playerSelectionPanel.SetActive(true);
        }
        else if (game_panel)
        {
            gamePanel.SetActive(true);
        }
        if (PauseController.Instance.p_menu)
        {
            PauseController.Instance.pauseMenu.SetActive(true);
        }
    }
    /// <summary>
    /// Returns from options to the main menu and swaps the two flags to match.
    /// </summary>
    public void Back()
    {

        mainMenu.SetActive(true);
        m_menu = true;
        optionMenu.SetActive(false);
        o_menu = false;
    }

    /// <summary>
    /// Steps the four-model bull carousel one place to the right. Whichever bull object is active
    /// marks the current position. GameManager.bull works as the highest unlocked bull number: bull
    /// n is locked while bull is below n, and then its lock overlay shows instead of its select
    /// button. For example, with bull at 2, moving from bull2 to bull3 hides the third select
    /// button, shows player3Lock and hides player2Lock. The left button is enabled after leaving
    /// bull1 and the right button disabled on reaching bull4. On bull4 this call changes nothing.
    /// </summary>
    public void BullSelectRight()
    {
        if (bull1.activeSelf)
        {
            leftBtn.interactable = true;
            bull1.SetActive(false);
            bull2.SetActive(true);
            firstPlayerBtn.SetActive(false);
            secondPlayerBtn.SetActive(true);
            if (GameManager.Instance.bull < 2)
            {
                secondPlayerBtn.SetActive(false);
                player2Lock.SetActive(true);
            }
        }
        else if (bull2.activeSelf)
        {
            bull2.SetActive(false);
            bull3.SetActive(true);
            secondPlayerBtn.SetActive(false);
            thirdPlayerBtn.SetActive(true);
            if (GameManager.Instance.bull < 3)
            {
                player2Lock.SetActive(false);
                player3Lock.SetActive(true);
                thirdPlayerBtn.SetActive(false);
            }
        }
        else if (bull3.activeSelf)
        {
            rightBtn.interactable = false;
            bull3.SetActive(false);
            bull4.SetActive(true);
            thirdPlayerBtn.SetActive(false);
            fourthPlayerBtn.SetActive(true);
            if (GameManager.Instance.bull < 4)
            {
                player3Lock.SetActive(false);
                player4Lock.SetActive(true);
                fourthPlayerBtn.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Mirrors BullSelectRight going left, and clears the lock overlay of the bull being left.
    /// Bull1 has no lock check, so its select button always shows. The left button is disabled on
    /// arriving there, and on bull1 this call changes nothing.
    /// </summary>
    public void BullSelectleft()
    {
        if (bull4.activeSelf)
        {
            rightBtn.interactable = true;
            bull4.SetActive(false);
            bull3.SetActive(true);
            fourthPlayerBtn.SetActive(false);
            thirdPlayerBtn.SetActive(true);
            player4Lock.SetActive(false);
            if (GameManager.Instance.bull < 3)
            {
                player3Lock.SetActive(true);
                thirdPlayerBtn.SetActive(false);
            }
        }
        else if (bull3.activeSelf)
        {
            bull3.SetActive(false);
            bull2.SetActive(true);
            thirdPlayerBtn.SetActive(false);
            secondPlayerBtn.SetActive(true);
            player3Lock.SetActive(false);
            if (GameManager.Instance.bull < 2)
            {
                player2Lock.SetActive(true);
                secondPlayerBtn.SetActive(false);
            }
        }
        else if (bull2.activeSelf)
        {
            player2Lock.SetActive(false);
            leftBtn.interactable = false;
            secondPlayerBtn.SetActive(false);
            firstPlayerBtn.SetActive(true);
            bull2.SetActive(false);
            bull1.SetActive(true);
            player2Lock.SetActive(false);

        }
    }
    /// <summary>
    /// AudioListener.pause mutes all audio in the scene at once, and the two icons are swapped to
    /// show the new state. The current pause state, not a stored flag, decides which way it
    /// toggles.
    /// </summary>
    public void ToggelAudio()
    {

        if (!AudioListener.pause)
        {
            soundOn.gameObject.SetActive(false);
            soundOff.gameObject.SetActive(true);
            AudioListener.pause = true;
        }
        else
        {
            soundOn.gameObject.SetActive(true);
            soundOff.gameObject.SetActive(false);
            AudioListener.pause = false;
        }
    }


    /// <summary>
    /// Hides the quit dialog only. Unlike QuitNo, it restores no panel and leaves the time scale as
    /// it is.
    /// </summary>
    public void Cancel()
    {

        quitMenu.SetActive(false);
    }

    /// <summary>
    /// Opens the race list of the first tournament; PlaySecondTournament and PlayThirdTournament
    /// follow the same pattern with their own panel and flag.
    /// </summary>
    public void PlayFirstTournament()
    {
        tournamentSelectionMenu.SetActive(false);
        t_menu = false;
        firstTournamentRacePanel.SetActive(true);
        ftr_panel = true;

    }
    public void PlaySecondTournament()
    {
        tournamentSelectionMenu.SetActive(false);
        t_menu = false;
        secondTournamentRacePanel.SetActive(true);
        str_panel = true;
    }
    public void PlayThirdTournament()
    {
        tournamentSelectionMenu.SetActive(false);
        t_menu = false;
        thirdTournamentRacePanel.SetActive(true);
        ttr_panel = true;
    }
    /// <summary>
    /// Every race button shares this sequence. It stops sound 0, plays sound 2, and swaps the menu
    /// camera for the bull-selection camera. It opens bull selection and records the race and
    /// tournament numbers that SpawnEnemy reads later. It also enables that track's audience.
    /// Tournament 1 offers races 1 to 3 through this method and the next two.
    /// </summary>
    public void T1FirstRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        playerSelectionPanel.SetActive(true);
        ps_panel = true;
        firstTournamentRacePanel.SetActive(false);
        ftr_panel = false;
        GameManager.Instance.race = 1;
        GameManager.Instance.tournament = 1;
        GameManager.Instance.track1Audience.SetActive(true);
    }
    /// <summary>
    /// Same as T1FirstRace with race number 2.
    /// </summary>
    public void T1SecondRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        ps_panel = true;
        ftr_panel = false;
        playerSelectionPanel.SetActive(true);
        firstTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 2;
        GameManager.Instance.tournament = 1;
        GameManager.Instance.track1Audience.SetActive(true);

    }
    /// <summary>
    /// Same as T1FirstRace with race number 3.
    /// </summary>
    public void T1ThirdRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        ps_panel = true;
        ftr_panel = false;
        playerSelectionPanel.SetActive(true);
        firstTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 3;
        GameManager.Instance.tournament = 1;
        GameManager.Instance.track1Audience.SetActive(true);

    }
    /// <summary>
    /// Second-tournament races use track2Audience and cover races 1 to 4.
    /// </summary>
    public void T2FirstRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track2Audience.SetActive(true);
        playerSelectionPanel.SetActive(true);
        secondTournamentRacePanel.SetActive(false);
        ps_panel = true;
        str_panel = false;
        GameManager.Instance.race = 1;
        GameManager.Instance.tournament = 2;

    }
    /// <summary>
    /// Race 2 of tournament 2.
    /// </summary>
    public void T2SecondRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track2Audience.SetActive(true);
        ps_panel = true;
        str_panel = false;
        playerSelectionPanel.SetActive(true);
        secondTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 2;
        GameManager.Instance.tournament = 2;

    }
    /// <summary>
    /// Race 3 of tournament 2.
    /// </summary>
    public void T2ThirdRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track2Audience.SetActive(true);
        ps_panel = true;
        str_panel = false;
        playerSelectionPanel.SetActive(true);
        secondTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 3;
        GameManager.Instance.tournament = 2;
    }
    /// <summary>
    /// Race 4 of tournament 2, the last one it offers.
    /// </summary>
    public void T2FourthRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track2Audience.SetActive(true);
        ps_panel = true;
        str_panel = false;
        playerSelectionPanel.SetActive(true);
        secondTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 4;
        GameManager.Instance.tournament = 2;
    }
    /// <summary>
    /// Third-tournament races use track3Audience and cover races 1 to 6.
    /// </summary>
    public void T3FirstRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track3Audience.SetActive(true);
        ps_panel = true;
        ttr_panel = false;
        playerSelectionPanel.SetActive(true);
        thirdTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 1;
        GameManager.Instance.tournament = 3;


    }
    /// <summary>
    /// Race 2 of tournament 3.
    /// </summary>
    public void T3SecondRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track3Audience.SetActive(true);
        ps_panel = true;
        ttr_panel = false;
        playerSelectionPanel.SetActive(true);
        thirdTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 2;
        GameManager.Instance.tournament = 3;

    }
    /// <summary>
    /// Race 3 of tournament 3.
    /// </summary>
    public void T3ThirdRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track3Audience.SetActive(true);
        ps_panel = true;
        ttr_panel = false;
        playerSelectionPanel.SetActive(true);
        thirdTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 3;
        GameManager.Instance.tournament = 3;
    }
    /// <summary>
    /// Race 4 of tournament 3.
    /// </summary>
    public void T3FourthRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track3Audience.SetActive(true);
        ps_panel = true;
        ttr_panel = false;
        playerSelectionPanel.SetActive(true);
        thirdTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 4;
        GameManager.Instance.tournament = 3;
    }
    /// <summary>
    /// Race 5 of tournament 3.
    /// </summary>
    public void T3FifthRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track3Audience.SetActive(true);
        ps_panel = true;
        ttr_panel = false;
        playerSelectionPanel.SetActive(true);
        thirdTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 5;
        GameManager.Instance.tournament = 3;
    }
    /// <summary>
    /// Race 6 of tournament 3, the highest race number any button sets.
    /// </summary>
    public void T3SixthRace()
    {
        SoundLibrary.Instance.sounds[0].Stop();
        SoundLibrary.Instance.sounds[2].Play();
        bullSelectionCam.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.track3Audience.SetActive(true);
        ps_panel = true;
        ttr_panel = false;
        playerSelectionPanel.SetActive(true);
        thirdTournamentRacePanel.SetActive(false);
        GameManager.Instance.race = 6;
        GameManager.Instance.tournament = 3;
    }
    /// <summary>
    /// Only sets the flag. MovementControl.Update then accelerates the bull and queues Slow one
    /// second later, which clears the flag again, so each press gives about one second of
    /// acceleration.
    /// </summary>
    public void Run()
    {
        MovementControl.Instance.run = true;
    }
    /// <summary>
    /// Starts the race with bull 1. It stops sound 2, plays sound 1 and hides both cameras. It then
    /// spawns the opponent using the tournament and race numbers a race button stored, so one of
    /// those buttons must have run first.
    /// </summary>
    public void SelectFirstPlayer()
    {
        ps_panel = false;
        game_panel = true;
        gamePanel.SetActive(true);
        SoundLibrary.Instance.sounds[2].Stop();
        SoundLibrary.Instance.sounds[1].Play();
        playerSelectionPanel.SetActive(false);
        GameManager.Instance.MenuCam.SetActive(false);
        bullSelectionCam.SetActive(false);
        GameManager.Instance.selectedBull = 1;
        OpponentSpawnr.Instance.SpawnEnemy(GameManager.Instance.tournament, GameManager.Instance.race);
    }
    /// <summary>
    /// Same as SelectFirstPlayer with selectedBull set to 2, except that the bull-selection camera
    /// is not switched off here.
    /// </summary>
    public void SelectSecondPlayer()
    {
        ps_panel = false;
        game_panel = true;
        SoundLibrary.Instance.sounds[2].Stop();
        SoundLibrary.Instance.sounds[1].Play();
        playerSelectionPanel.SetActive(false);
        gamePanel.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.selectedBull = 2;
        OpponentSpawnr.Instance.SpawnEnemy(GameManager.Instance.tournament, GameManager.Instance.race);
    }
    /// <summary>
    /// Same start sequence with selectedBull 3, leaving the bull-selection camera as it is.
    /// </summary>
    public void SelectThirdPlayer()
    {
        ps_panel = false;
        game_panel = true;
        SoundLibrary.Instance.sounds[2].Stop();
        SoundLibrary.Instance.sounds[1].Play();
        playerSelectionPanel.SetActive(false);
        gamePanel.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.selectedBull = 3;
        OpponentSpawnr.Instance.SpawnEnemy(GameManager.Instance.tournament, GameManager.Instance.race);
    }
    /// <summary>
    /// Same start sequence with selectedBull 4, leaving the bull-selection camera as it is.
    /// </summary>
    public void SelectFourthPlayer()
    {
        ps_panel = false;
        game_panel = true;
        SoundLibrary.Instance.sounds[2].Stop();
        SoundLibrary.Instance.sounds[1].Play();
        playerSelectionPanel.SetActive(false);
        gamePanel.SetActive(true);
        GameManager.Instance.MenuCam.SetActive(false);
        GameManager.Instance.selectedBull = 4;
        OpponentSpawnr.Instance.SpawnEnemy(GameManager.Instance.tournament, GameManager.Instance.race);
    }
    /// <summary>
    /// Costs 350 coins, and exactly 350 is enough. For example, 400 coins leaves 50. The new total
    /// and the unlocked bull number are saved under "Coins" and "Player". With too few coins, only
    /// the unlock message panel opens and nothing changes.
    /// </summary>
    public void UnlockSecondPlayer()
    {
        if (GameManager.Instance.totalCoins >= 350)
        {
            player2Lock.SetActive(false);
            secondPlayerBtn.SetActive(true);
            GameManager.Instance.bull = 2;
            GameManager.Instance.totalCoins -= 350;
            PlayerPrefs.SetInt("Coins", GameManager.Instance.totalCoins);
            PlayerPrefs.SetInt("Player", GameManager.Instance.bull);

        }
        else
        {
            Debug.Log(GameManager.Instance.totalCoins);
            unlockPanel.SetActive(true);
            unlockText.text = "You Dont Have Enough Coins";
        }
    }
    /// <summary>
    /// Costs 450 coins and sets bull to 3. Because the carousel treats every bull numbered up to
    /// bull as unlocked, this also makes bull 2 selectable even if it was never bought.
    /// </summary>
    public void UnlockThirdPlayer()
    {
        if (GameManager.Instance.totalCoins >= 450)
        {
            player3Lock.SetActive(false);
            thirdPlayerBtn.SetActive(true);
            GameManager.Instance.totalCoins -= 450;
            PlayerPrefs.SetInt("Coins", GameManager.Instance.totalCoins);
            GameManager.Instance.bull = 3;
            PlayerPrefs.SetInt("Player", GameManager.Instance.bull);
        }
        else
        {
            unlockPanel.SetActive(true);
            unlockText.text = "You Dont Have Enough Coins";
        }
    }
    /// <summary>
    /// Costs 500 coins and sets bull to 4, which by the same rule unlocks bulls 2 and 3 as well.
    /// For example, 520 coins leaves 20.
    /// </summary>
    public void UnlockFourthPlayer()
    {
        if (GameManager.Instance.totalCoins >= 500)
        {

            player4Lock.SetActive(false);
            fourthPlayerBtn.SetActive(true);
            GameManager.Instance.totalCoins -= 500;
            PlayerPrefs.SetInt("Coins", GameManager.Instance.totalCoins);
            GameManager.Instance.bull = 4;
            PlayerPrefs.SetInt("Player", GameManager.Instance.bull);
        }
        else
        {
            unlockPanel.SetActive(true);
            unlockText.text = "You Dont Have Enough Coins";
        }
    }
    /// <summary>
    /// Leaves bull selection for the race list of the recorded tournament. Any tournament value
    /// other than 1 or 2 falls through to the third list.
    /// </summary>
    public void PlayerPanelBack()
    {
        ps_panel = false;
        playerSelectionPanel.SetActive(false);
        if (GameManager.Instance.tournament == 1)
        {
            firstTournamentRacePanel.SetActive(true);
            ftr_panel = true;
        }
        else if (GameManager.Instance.tournament == 2)
        {
            secondTournamentRacePanel.SetActive(true);
            str_panel = true;
        }
        else
        {
            thirdTournamentRacePanel.SetActive(true);
            ttr_panel = true;
        }
    }
    /// <summary>
    /// Shows a locked-tournament message only and changes no state.
    /// </summary>
    public void T2Lock()
    {
        unlockPanel.SetActive(true);
        unlockText.text = "Win Pakistan Cup TO Unlock India Cup";
    }
    /// <summary>
    /// Same as T2Lock with the message for the third tournament.
    /// </summary>
    public void T3Lock()
    {
        unlockPanel.SetActive(true);
        unlockText.text = "Win India Cup TO Unlock Asia Cup";
    }
    /// <summary>
    /// Closes the message panel opened by the unlock and lock handlers.
    /// </summary>
    public void UnlockBack()
    {
        unlockPanel.SetActive(false);
    }

}
