/*
 * Tests take a cup 1 race through Play to its bull selection or to the end of its countdown, then
 * drive it by holding the Run button, pressing arrow keys and waiting. They check the race line,
 * panels, sounds, the singletons' state and the saved Coins, Level and Tournament.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	[Fact]
	public void SelectingABullSpawnsTheOpponentThenTheBullThenCountsDown()
	{
		var host = Play.Choose(Play.Start());
		// The opponent spawns first, 50.0 from the finish, with its Movement off and a top speed
		// of 10 until the countdown ends.
		Assert.Contains("race: player not there, opponent 50.0 to go", host.Do("Menu.SelectFirstPlayer"));
		Assert.Equal(10f, OppnentAi.Instance.maxSpeed);
		Assert.False(OpponentSpawnr.Instance.oppnent.GetComponent<Movement>().enabled);
		Play.Until(() => GameManager.Instance.timerPanel.activeSelf);
		Assert.Equal("Bull1(Clone)", GameManager.Instance.player.name);
		// The countdown shows 3 just after the timer panel opens; once racestart is set, the
		// opponent may move and the tutorial and game panel appear.
		Assert.Contains("timerPanel [nextlifetime \"3\"]", host.Do("wait 0.1"));
		Play.Until(() => GameManager.Instance.racestart);
		Assert.True(OpponentSpawnr.Instance.oppnent.GetComponent<Movement>().enabled);
		Assert.Contains("shown: tutorial, gamePanel [pauseBtn]\n", host.Do("wait 0.1"));
	}

	[Fact]
	public void TapsSpeedTheBullUpArrowsSteerItAndTheOpponentRunsItsWaypoints()
	{
		var host = Play.Race(Play.Start());
		// Half a second of held Run lifts the speed above 10 with no sideways x in the heading;
		// holding LeftArrow while running turns the bull, and 2 seconds without taps bring it to a
		// stop.
		host.Do("hold Menu.Run 0.5");
		Assert.True(MovementControl.Instance.currentSpeed > 10);
		Assert.Equal(0f, MovementControl.Instance.transform.forward.x, 3);
		host.Do("down LeftArrow");
		host.Do("hold Menu.Run 0.2");
		host.Do("up LeftArrow");
		Assert.NotEqual(0f, MovementControl.Instance.transform.forward.x, 3);
		host.Do("wait 2");
		Assert.Equal(0f, MovementControl.Instance.currentSpeed);
		Assert.True(OppnentAi.Instance.oppnentReady);
		// A tap soon after a boost ends gives a whole boost again.
		host.Do("hold Menu.Run 0.5");
		host.Do("wait 0.7");
		host.Do("Menu.Run");
		host.Do("wait 0.3");
		Assert.True(MovementControl.Instance.currentSpeed > 10);
	}

	[Fact]
	public void WinningAddsCoinsSavesThemAndOpensTheNextRace()
	{
		var host = Play.Race(Play.Start());
		// Four seconds of Run win race 1: 100 coins and Level 2 are saved, and 1.5 more seconds
		// bring no lose panel; Restart rereads the file, so the menu's 100 shows that the coins
		// outlived the game.
		string won = host.Do("hold Menu.Run 4");
		Assert.Contains("WinPanel", won);
		Assert.Contains("an ad shows", won);
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.DoesNotContain("LosePanel", host.Do("wait 1.5"));
		Assert.Equal(100, GameManager.Instance.totalCoins);
		Assert.Contains("firstTournamentRacePanel [t1Level1Unlock, t1Level1Complete, t1Level2Unlock, t1Level3Lock]", host.Do("Menu.Next"));
		Assert.Contains("totalCoinsText \"100\"", Play.Restart().Show());
	}

	[Fact]
	public void WinningACupsLastRaceOpensTheNextCup()
	{
		// Race 3, cup 1's last, needs 4.5 seconds; winning it saves Level 4 (cup 2's first race)
		// and Tournament 2, and swaps cup 2's lock for its open button.
		var host = Play.Race(Play.Start(("Level", 3)), "Menu.T1ThirdRace");
		Assert.Contains("WinPanel", host.Do("hold Menu.Run 4.5"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal(2, PlayerPrefs.GetInt("Tournament"));
		Assert.False(LevelManager.Instance.t2Lock.activeSelf);
		Assert.True(LevelManager.Instance.t2Unlock.activeSelf);
	}

	[Fact]
	public void WinningAnEarlierRaceAgainChangesNoProgress()
	{
		var host = Play.Race(Play.Start(("Level", 3)));
		Assert.Contains("WinPanel", host.Do("hold Menu.Run 4"));
		// The win still pays 100 coins, but Level stays at 3.
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void LosingAddsNothingAndNextOrHomeLeaveTheRace()
	{
		var host = Play.Race(Play.Start(("Coins", 30), ("Player", 2)));
		// Without taps the race is lost within 5.5 seconds; the loss pays 0 and leaves Coins at
		// 30, and Level unsaved or at 1, since 1 is the default read here.
		string lost = host.Do("wait 5.5");
		Assert.Contains("LosePanel [loseCoinsText \"0\"]", lost);
		Assert.Contains("an ad shows", lost);
		Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level", 1));
		// Next after a loss goes back to cup 1's race list and leaves the race.
		string next = host.Do("Menu.Next");
		Assert.Contains("shown: firstTournamentRacePanel [t1Level1Unlock, t1Level2Lock, t1Level3Lock]", next);
		Assert.DoesNotContain("race:", next);
		host.Do("Menu.T1FirstRace");
		// The saved Player 2 shows bull 2 as open when browsing.
		Assert.Contains("playerSelectionPanel [player3Lock, player4Lock, rightBtn, leftBtn, secondPlayerBtn]", host.Do("Menu.BullSelectRight"));
		host.Do("PauseController.HomeBtn");
		// LoadLevel takes effect only after the current frame, so the main menu, at level 1, shows
		// after a short wait.
		Assert.Contains("shown: mainMenu [totalCoinsText \"30\"]\n", host.Do("wait 0.1"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsTheRaceResumeGoesOnAndRestartRunsItAgain()
	{
		var host = Play.Race(Play.Start());
		host.Do("hold Menu.Run 0.5");
		// Pausing pauses sound, plays the menu music and shows an ad; during the following second
		// neither the bull nor the opponent moves.
		string paused = host.Do("PauseController.PauseBtn");
		Assert.Contains("pauseMenu", paused);
		Assert.Contains("sound paused, playing: menuMusic\n", paused);
		Assert.Contains("an ad shows", paused);
		Vector3 bull = GameManager.Instance.player.transform.position;
		Vector3 opponent = OpponentSpawnr.Instance.oppnent.transform.position;
		host.Do("wait 1");
		Assert.Equal(bull, GameManager.Instance.player.transform.position);
		Assert.Equal(opponent, OpponentSpawnr.Instance.oppnent.transform.position);
		string resumed = host.Do("PauseController.ResumeBtn");
		Assert.DoesNotContain("pauseMenu", resumed);
		Assert.Contains("sound on, playing: menuMusic, raceMusic", resumed);
		Assert.NotEqual(opponent, OpponentSpawnr.Instance.oppnent.transform.position);
		host.Do("PauseController.PauseBtn");
		// Restart puts both back at 50.0 to go and runs the countdown again, with race music
		// playing right after and once the countdown ends.
		string restarted = host.Do("PauseController.Restart");
		Assert.Contains("race: player 50.0 to go, opponent 50.0 to go", restarted);
		Assert.Contains("sound on, playing: menuMusic, raceMusic", restarted);
		Assert.False(GameManager.Instance.racestart);
		Play.Until(() => GameManager.Instance.timerPanel.activeSelf);
		Play.Until(() => GameManager.Instance.racestart);
		Assert.Contains("sound on, playing: menuMusic, raceMusic", host.Do("wait 0.1"));
		host.Do("PauseController.PauseBtn");
		// Going home from a pause turns the sound back on.
		host.Do("PauseController.HomeBtn");
		string home = host.Do("wait 0.1");
		Assert.Contains("shown: mainMenu", home);
		Assert.Contains("sound on", home);
	}
}
