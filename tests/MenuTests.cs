/*
 * Each test starts the game through a Host, sends it commands (a wait in seconds, a key, or a
 * script method such as Menu.Play) and checks the text that Do and Show return, along with the
 * scripts' singletons and the saved preferences. Every test but the first goes through Play.Start,
 * which seeds a new temporary preferences file with the given pairs and waits past the splash, so
 * saved values shape the menus each test sees.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashFadesInLoadsTheMenuAndFadesOut()
	{
		// A new empty temporary file means nothing is saved; the host is built directly because
		// Play.Start would already be 2.3 seconds in, past the splash this test watches.
		PlayerPrefs.filePath = Path.GetTempFileName();
		var host = new Host();
		Assert.Contains("splash logo, alpha 0.5", host.Show());
		// By 1.8 seconds the logo is at full alpha and level 1 is loaded with its main menu shown,
		// while the splash is still listed.
		string loaded = host.Do("wait 1.8");
		Assert.Contains("splash logo, alpha 1.00", loaded);
		Assert.Contains("shown: mainMenu", loaded);
		Assert.Equal(1, Application.loadedLevel);
		// The menu already takes presses during the fade; 2.5 seconds later the splash is gone
		// from the text and its camera object from the scene.
		host.Do("Menu.Options");
		string faded = host.Do("wait 2.5");
		Assert.DoesNotContain("splash", faded);
		Assert.Contains("shown: optionMenu", faded);
		Assert.DoesNotContain(Engine.sceneObjects, go => go.name == "SplashCamera");
	}

	[Fact]
	public void MenuShowsSavedCoinsOptionsAndTogglesSound()
	{
		var host = Play.Start(("Coins", 250));
		// Ending the expected text with a newline checks that nothing else is listed on the main
		// menu's line.
		Assert.Contains("shown: mainMenu [totalCoinsText \"250\"]\n", host.Show());
		Assert.Contains("shown: optionMenu [soundOn]\n", host.Do("Menu.Options"));
		string off = host.Do("Menu.ToggelAudio");
		Assert.Contains("optionMenu [soundOff]", off);
		Assert.Contains("sound paused", off);
		Assert.Contains("sound on", host.Do("Menu.ToggelAudio"));
		Assert.Contains("shown: mainMenu [totalCoinsText \"250\"]\n", host.Do("Menu.Back"));
	}

	[Fact]
	public void RateMoreAppsAndShareAskForTheGamesPages()
	{
		var host = Play.Start();
		var printed = new StringWriter();
		TextWriter console = Console.Out;
		// Console.Out is swapped to catch the lines the stub's OpenURL prints, and restored in
		// finally so that a failing call doesn't leave later tests writing into this buffer.
		Console.SetOut(printed);
		try
		{
			host.Do("Menu.Rate");
			host.Do("Menu.MoreApps");
			host.Do("Menu.Share");
		}
		finally
		{
			Console.SetOut(console);
		}
		// RemoveEmptyEntries drops the empty piece after the final newline, so exactly three lines
		// are compared, in the order pressed.
		Assert.Equal(new[] {
			"open https://play.google.com/store/apps/details?id=com.example.bullracing",
			"open https://play.google.com/store/apps/developer?id=Example%20Studio",
			"share \"Farm animals: Bull Racing\" https://play.google.com/store/apps/details?id=com.example.bullracing" },
			printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogAndBackQuitsOnceTheExitAdIsShown()
	{
		var host = Play.Start();
		// Escape on the main menu opens the quit dialog over it with both ads but doesn't quit;
		// after QuitNo closes it, a second Escape quits at once.
		string dialog = host.Do("key Escape");
		Assert.Contains("mainMenu [totalCoinsText \"0\"], quitMenu\n", dialog);
		Assert.Contains("an ad shows", dialog);
		Assert.Contains("an exit ad shows", dialog);
		Assert.False(Engine.quit);
		Assert.Contains("shown: mainMenu [totalCoinsText \"0\"]\n", host.Do("Menu.QuitNo"));
		Assert.Contains("the game quits", host.Do("key Escape"));
	}

	[Fact]
	public void NoadsKeepsTheQuitDialogFreeOfAdsAndQuitYesQuits()
	{
		var host = Play.Start(("noads", 1));
		string dialog = host.Do("key Escape");
		Assert.Contains("quitMenu", dialog);
		Assert.DoesNotContain("an ad shows", dialog);
		Assert.DoesNotContain("quitMenu", host.Do("Menu.Cancel"));
		Assert.Contains("the game quits", host.Do("Menu.QuitYes"));
	}

	[Fact]
	public void TournamentListsRaceListsAndLockedCups()
	{
		var host = Play.Start();
		// With nothing saved, cups 2 and 3 show locks, and cup 2 lists only the first of its four
		// races as open.
		Assert.Contains("shown: tournamentSelectionMenu [t2Lock, t3Lock]\n", host.Do("Menu.Play"));
		Assert.Contains("shown: mainMenu", host.Do("LevelManager.TBack"));
		host.Do("Menu.Play");
		Assert.Contains("shown: secondTournamentRacePanel [t2Level1Unlock, t2Level2Lock, t2Level3Lock, t2Level4Lock]\n", host.Do("Menu.PlaySecondTournament"));
		Assert.Contains("shown: tournamentSelectionMenu [t2Lock, t3Lock]\n", host.Do("LevelManager.LBack"));
		Assert.Contains("unlockPanel [unlockText \"Win Pakistan Cup TO Unlock India Cup\"]", host.Do("Menu.T2Lock"));
		Assert.Contains("unlockPanel [unlockText \"Win India Cup TO Unlock Asia Cup\"]", host.Do("Menu.T3Lock"));
		Assert.DoesNotContain("unlockPanel", host.Do("Menu.UnlockBack"));
	}

	[Fact]
	public void SavedProgressShowsCupsRacesAndBulls()
	{
		// Level numbers run on across cups: cup 1 holds levels 1 to 3 and level 4 is cup 2's first
		// race, so Level 5 marks all of cup 1 and cup 2's first race complete, with its second
		// open; Player 3 leaves only bull 4 locked.
		var host = Play.Start(("Level", 5), ("Tournament", 2), ("Player", 3));
		Assert.Contains("tournamentSelectionMenu [t3Lock, t2Unlock]", host.Do("Menu.Play"));
		Assert.Contains("secondTournamentRacePanel [t2Level1Unlock, t2Level1Complete, t2Level2Unlock, t2Level3Lock, t2Level4Lock]", host.Do("Menu.PlaySecondTournament"));
		host.Do("LevelManager.LBack");
		Assert.Contains("firstTournamentRacePanel [t1Level1Unlock, t1Level1Complete, t1Level2Unlock, t1Level2Complete, t1Level3Unlock, t1Level3Complete]", host.Do("Menu.PlayFirstTournament"));
		Assert.Contains("playerSelectionPanel [player4Lock,", host.Do("Menu.T1FirstRace"));
	}

	[Fact]
	public void SavedLevelOutsideTheSavedCupLeavesTheSceneAsLaidOut()
	{
		// With Level 5 but Tournament 1, nothing opens: cup 2 stays locked and cup 1 shows only
		// race 1 open, as in the scene before saved values apply.
		var host = Play.Start(("Level", 5), ("Tournament", 1));
		Assert.Contains("tournamentSelectionMenu [t2Lock, t3Lock]", host.Do("Menu.Play"));
		Assert.Contains("firstTournamentRacePanel [t1Level1Unlock, t1Level2Lock, t1Level3Lock]", host.Do("Menu.PlayFirstTournament"));
	}

	[Fact]
	public void RaceChoiceShowsBullSelectionWithThatTracksAudience()
	{
		var host = Play.Start();
		host.Do("Menu.Play");
		host.Do("Menu.PlayThirdTournament");
		string choice = host.Do("Menu.T3SecondRace");
		Assert.Contains("shown: playerSelectionPanel", choice);
		Assert.Contains("world: bullSelectionCam [bull1], track3Audience\n", choice);
		Assert.Contains("playing: selectionMusic", choice);
		Assert.Contains("shown: thirdTournamentRacePanel [", host.Do("Menu.PlayerPanelBack"));
	}

	[Fact]
	public void BrowsingShowsEachBullWithItsLockAndStopsAtTheEnds()
	{
		var host = Play.Choose(Play.Start());
		// Bull 2 is locked when nothing is saved, so its select button stays hidden.
		Assert.Contains("bullSelectionCam [bull2]", host.Do("Menu.BullSelectRight"));
		Assert.False(Menu.Instance.secondPlayerBtn.activeSelf);
		host.Do("Menu.BullSelectRight");
		string last = host.Do("Menu.BullSelectRight");
		Assert.Contains("bullSelectionCam [bull4]", last);
		Assert.Contains("playerSelectionPanel [player4Lock, rightBtn (off), leftBtn]", last);
		host.Do("Menu.BullSelectleft");
		host.Do("Menu.BullSelectleft");
		string first = host.Do("Menu.BullSelectleft");
		Assert.Contains("bullSelectionCam [bull1]", first);
		Assert.Contains("playerSelectionPanel [rightBtn, leftBtn (off), firstPlayerBtn]", first);
	}

	[Fact]
	public void UnlockingTakesAndSavesCoinsOrSaysThereAreTooFew()
	{
		// Unlocking bull 2 takes the coins from 400 to 50, so it costs 350, and saves Player as 2;
		// bull 3 then can't be afforded, and both the game's count and the saved one stay at 50.
		var host = Play.Choose(Play.Start(("Coins", 400)));
		host.Do("Menu.BullSelectRight");
		Assert.Contains("playerSelectionPanel [player3Lock, player4Lock, rightBtn, leftBtn, secondPlayerBtn]", host.Do("Menu.UnlockSecondPlayer"));
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Player"));
		Assert.Contains("unlockText \"You Dont Have Enough Coins\"", host.Do("Menu.UnlockThirdPlayer"));
		Assert.Equal(50, GameManager.Instance.totalCoins);
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
	}
}
