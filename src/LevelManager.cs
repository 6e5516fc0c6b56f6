/*
 * Restores the player's saved progress onto a menu scene. On Start it reads three PlayerPrefs
 * integers and switches scene objects on or off, so that tournament cards, per-level buttons and
 * player slots appear locked, unlocked or completed. The saved tournament picks a branch, and the
 * saved level, a running index across all tournaments, sets how many levels within it are shown as
 * done. The saved player value is written into GameManager, and player lock objects on Menu are
 * hidden. Two back-button handlers switch Menu panels and keep Menu's visibility flags in step
 * with them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// UpdateStat dereferences each GameObject field below only on the branches that use it. A field
/// left unassigned in the Inspector throws once saved progress reaches such a branch, while fields
/// on branches never reached can stay empty without error.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Tournament-wide card for tournament 2. UpdateStat hides the lock and shows the unlock object
    /// when the saved tournament is 2 or 3, and leaves both untouched otherwise.
    /// </summary>
    public GameObject t2Lock;
    public GameObject t2Unlock;

    /// <summary>
    /// Tournament 3 card, switched only in the tournament 3 branch.
    /// </summary>
    public GameObject t3Unlock;
    public GameObject t3Lock;

    /// <summary>
    /// The first level of each tournament has no Lock object. UpdateStat only ever turns its Unlock
    /// and Complete objects on, and only once a later level is the saved one.
    /// </summary>
    public GameObject t1Level1Unlock;
    public GameObject t1Level1Complete;

    /// <summary>
    /// Each later level has a Lock, an Unlock and a Complete object. For a reached level the Lock
    /// is hidden and the Unlock shown; Complete is shown as well only when the saved level is
    /// beyond it.
    /// </summary>
    public GameObject t1Level2Lock;
    public GameObject t1Level2Unlock;
    public GameObject t1Level2Complete;

    public GameObject t1Level3Lock;
    public GameObject t1Level3Unlock;
    public GameObject t1Level3Complete;

    public GameObject t2Level1Unlock;
    public GameObject t2Level1Complete;

    public GameObject t2Level2Lock;
    public GameObject t2Level2Unlock;
    public GameObject t2Level2Complete;

    public GameObject t2Level3Lock;
    public GameObject t2Level3Unlock;
    public GameObject t2Level3Complete;

    public GameObject t2Level4Lock;
    public GameObject t2Level4Unlock;
    public GameObject t2Level4Complete;

    public GameObject t3Level1Unlock;
    public GameObject t3Level1Complete;

    public GameObject t3Level2Lock;
    public GameObject t3Level2Unlock;
    public GameObject t3Level2Complete;

    public GameObject t3Level3Lock;
    public GameObject t3Level3Unlock;
    public GameObject t3Level3Complete;

    public GameObject t3Level4Lock;
    public GameObject t3Level4Unlock;
    public GameObject t3Level4Complete;

    public GameObject t3Level5Lock;
    public GameObject t3Level5Unlock;
    public GameObject t3Level5Complete;

    public GameObject t3Level6Lock;
    public GameObject t3Level6Unlock;
    public GameObject t3Level6Complete;

    /// <summary>
    /// Both are overwritten from PlayerPrefs on every UpdateStat call, so Inspector values are
    /// replaced when Start runs. levelPref counts levels across all tournaments: 1 to 3 are
    /// tournament 1, 4 to 7 tournament 2, 8 to 13 tournament 3, and 14 shows every level complete.
    /// </summary>
    public int tournamentPref;
    public int levelPref;

    /// <summary>
    /// Set in Awake and never cleared. Instance is null until some LevelManager has run Awake, and
    /// with several in a scene it points at whichever ran Awake last.
    /// </summary>
    private static LevelManager instance;
    public static LevelManager Instance { get { return instance; } }


    public void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Called from Start rather than Awake. For objects active at scene load, Unity runs every
        // Awake before any Start, which gives Menu and GameManager the chance to set their
        // Instance before UpdateStat dereferences them.
        UpdateStat();
    }

    void Update()
    {

    }

    /// <summary>
    /// Applies saved progress to the scene. It only hides Lock objects and shows Unlock and
    /// Complete objects, never the reverse. Calling it again after progress changes adds the new
    /// state on top, but cannot relock anything already opened in this scene.
    /// </summary>
    public void UpdateStat()
    {
        // Both default to 1 when the key has never been saved. Tournament 1 with level 1 current
        // matches no level branch below, so on a fresh save the scene keeps its authored state.
        levelPref = PlayerPrefs.GetInt("Level", 1);
        tournamentPref = PlayerPrefs.GetInt("Tournament", 1);
        // The saved Player value, default 1, is copied into GameManager.Instance.bull before it is
        // tested, so any code reading bull afterwards sees the saved value.
        GameManager.Instance.bull = PlayerPrefs.GetInt("Player", 1);

        // Each branch hides the lock of every slot from 2 up to the saved value: 2 hides slot 2,
        // and 3 hides slots 2 and 3. A value of 1 or less hides nothing.
        if (GameManager.Instance.bull == 2)
        {
            Menu.Instance.player2Lock.SetActive(false);
        }
        else if (GameManager.Instance.bull == 3)
        {
            Menu.Instance.player2Lock.SetActive(false);
            Menu.Instance.player3Lock.SetActive(false);
        }
        else if (GameManager.Instance.bull > 3)
        {
            // Any value above 3 is handled like 4; a saved 7, for example, hides the same three
            // locks.
            Menu.Instance.player2Lock.SetActive(false);
            Menu.Instance.player3Lock.SetActive(false);
            Menu.Instance.player4Lock.SetActive(false);
        }

        // Only the branch for the saved tournament runs, and inside it only an exact levelPref
        // match changes level objects. A levelPref outside that tournament's range, such as
        // tournament 2 with level 2, opens the tournament card but leaves every level object as
        // authored.
        if (tournamentPref == 1)
        {
            if (levelPref == 2)
            {
                // Trace for levelPref 2: level 1 is shown unlocked and complete, and level 2 loses
                // its lock and is shown unlocked but not complete.
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);

                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
            }
            else if (levelPref == 3)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
            }
        }
        else if (tournamentPref == 2)
        {
            // Runs before the level check, so the tournament 2 card opens for any saved level
            // while tournament 2 is saved.
            t2Lock.SetActive(false);
            t2Unlock.SetActive(true);

            // levelPref 4 is the first level of tournament 2. All three tournament 1 levels are
            // marked complete, and no tournament 2 level object is changed here, because its first
            // level has no Lock object.
            if (levelPref == 4)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
            }
            else if (levelPref == 5)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                // From levelPref 5 on, each branch repeats every step of the previous branch, then
                // completes one more level and unlocks the next, so the set grows by one level per
                // step.
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
            }
            else if (levelPref == 6)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
            }
            else if (levelPref == 7)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
            }
        }
        else if (tournamentPref == 3)
        {
            // Both later tournament cards are opened here, so the tournament 2 card is shown
            // whenever tournament 3 is saved.
            t2Lock.SetActive(false);
            t2Unlock.SetActive(true);
            t3Lock.SetActive(false);
            t3Unlock.SetActive(true);

            // levelPref 8 is tournament 3's first level. All seven earlier levels are marked
            // complete, and no tournament 3 level object is changed.
            if (levelPref == 8)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
                t2Level4Complete.SetActive(true);
            }

            // This starts a new if instead of continuing with else if. Since levelPref can equal
            // only one of 8 to 14, at most one block in this tournament runs either way.
            if (levelPref == 9)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
                t2Level4Complete.SetActive(true);
                // Tournament 3's first level is marked complete from levelPref 9. Its levels then
                // follow the same grow-by-one pattern up to level 6.
                t3Level1Unlock.SetActive(true);
                t3Level1Complete.SetActive(true);
                t3Level2Lock.SetActive(false);
                t3Level2Unlock.SetActive(true);
            }
            else if (levelPref == 10)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
                t2Level4Complete.SetActive(true);
                t3Level1Unlock.SetActive(true);
                t3Level1Complete.SetActive(true);
                t3Level2Lock.SetActive(false);
                t3Level2Unlock.SetActive(true);
                t3Level2Complete.SetActive(true);
                t3Level3Lock.SetActive(false);
                t3Level3Unlock.SetActive(true);
            }
            else if (levelPref == 11)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
                t2Level4Complete.SetActive(true);
                t3Level1Unlock.SetActive(true);
                t3Level1Complete.SetActive(true);
                t3Level2Lock.SetActive(false);
                t3Level2Unlock.SetActive(true);
                t3Level2Complete.SetActive(true);
                t3Level3Lock.SetActive(false);
                t3Level3Unlock.SetActive(true);
                t3Level3Complete.SetActive(true);
                t3Level4Lock.SetActive(false);
                t3Level4Unlock.SetActive(true);
            }
            else if (levelPref == 12)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
                t2Level4Complete.SetActive(true);
                t3Level1Unlock.SetActive(true);
                t3Level1Complete.SetActive(true);
                t3Level2Lock.SetActive(false);
                t3Level2Unlock.SetActive(true);
                t3Level2Complete.SetActive(true);
                t3Level3Lock.SetActive(false);
                t3Level3Unlock.SetActive(true);
                t3Level3Complete.SetActive(true);
                t3Level4Lock.SetActive(false);
                t3Level4Unlock.SetActive(true);
                t3Level4Complete.SetActive(true);
                t3Level5Lock.SetActive(false);
                t3Level5Unlock.SetActive(true);
            }
            else if (levelPref == 13)
            {
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
                t2Level4Complete.SetActive(true);
                t3Level1Unlock.SetActive(true);
                t3Level1Complete.SetActive(true);
                t3Level2Lock.SetActive(false);
                t3Level2Unlock.SetActive(true);
                t3Level2Complete.SetActive(true);
                t3Level3Lock.SetActive(false);
                t3Level3Unlock.SetActive(true);
                t3Level3Complete.SetActive(true);
                t3Level4Lock.SetActive(false);
                t3Level4Unlock.SetActive(true);
                t3Level4Complete.SetActive(true);
                t3Level5Lock.SetActive(false);
                t3Level5Unlock.SetActive(true);
                t3Level5Complete.SetActive(true);
                t3Level6Lock.SetActive(false);
                t3Level6Unlock.SetActive(true);
            }
            else if (levelPref == 14)
            {
                // levelPref 14 is one past the last level. Every level in all three tournaments is
                // shown complete, and no level is left showing Unlock without Complete.
                t1Level1Unlock.SetActive(true);
                t1Level1Complete.SetActive(true);
                t1Level2Lock.SetActive(false);
                t1Level2Unlock.SetActive(true);
                t1Level2Complete.SetActive(true);
                t1Level3Lock.SetActive(false);
                t1Level3Unlock.SetActive(true);
                t1Level3Complete.SetActive(true);
                t2Level1Unlock.SetActive(true);
                t2Level1Complete.SetActive(true);
                t2Level2Lock.SetActive(false);
                t2Level2Unlock.SetActive(true);
                t2Level2Complete.SetActive(true);
                t2Level3Lock.SetActive(false);
                t2Level3Unlock.SetActive(true);
                t2Level3Complete.SetActive(true);
                t2Level4Lock.SetActive(false);
                t2Level4Unlock.SetActive(true);
                t2Level4Complete.SetActive(true);
                t3Level1Unlock.SetActive(true);
                t3Level1Complete.SetActive(true);
                t3Level2Lock.SetActive(false);
                t3Level2Unlock.SetActive(true);
                t3Level2Complete.SetActive(true);
                t3Level3Lock.SetActive(false);
                t3Level3Unlock.SetActive(true);
                t3Level3Complete.SetActive(true);
                t3Level4Lock.SetActive(false);
                t3Level4Unlock.SetActive(true);
                t3Level4Complete.SetActive(true);
                t3Level5Lock.SetActive(false);
                t3Level5Unlock.SetActive(true);
                t3Level5Complete.SetActive(true);
                t3Level6Lock.SetActive(false);
                t3Level6Unlock.SetActive(true);
                t3Level6Complete.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Back button from tournament selection to the main menu. Each panel change is paired with its
    /// Menu flag, t_menu off and m_menu on, so the flags match what is visible after the call.
    /// </summary>
    public void TBack()
    {
        Menu.Instance.tournamentSelectionMenu.SetActive(false);
        Menu.Instance.t_menu = false;
        Menu.Instance.mainMenu.SetActive(true);
        Menu.Instance.m_menu = true;
    }

    /// <summary>
    /// The back button on race selection hides all three race panels, because only one is open at a
    /// time and this does not track which one it is. It clears their flags and then shows
    /// tournament selection and sets its flag.
    /// </summary>
    public void LBack()
    {
        Menu.Instance.firstTournamentRacePanel.SetActive(false);
        Menu.Instance.secondTournamentRacePanel.SetActive(false);
        Menu.Instance.thirdTournamentRacePanel.SetActive(false);
        Menu.Instance.tournamentSelectionMenu.SetActive(true);
        Menu.Instance.ftr_panel = false;
        Menu.Instance.str_panel = false;
        Menu.Instance.ttr_panel = false;
        Menu.Instance.t_menu = true;
    }
}
