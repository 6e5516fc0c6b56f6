using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts' singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the program does, each test with its own saved preferences.</summary>
static class Play
{
	public static Host Start(params (string key, int value)[] saved)
	{
		PlayerPrefs.filePath = Path.GetTempFileName();
		foreach (var (key, value) in saved)
			PlayerPrefs.SetInt(key, value);
		return Restart();
	}

	/// <summary>The game started again on the same saved preferences, past the splash.</summary>
	public static Host Restart()
	{
		// Set again, the saved file is read anew, as by a game that starts again.
		PlayerPrefs.filePath = PlayerPrefs.filePath;
		var host = new Host();
		host.Do("wait 2.3");
		return host;
	}

	/// <summary>From the main menu to the bull selection of a race of cup 1.</summary>
	public static Host Choose(Host host, string race = "Menu.T1FirstRace")
	{
		host.Do("Menu.Play");
		host.Do("Menu.PlayFirstTournament");
		host.Do(race);
		return host;
	}

	/// <summary>From the main menu to the countdown's end of a race of cup 1, with bull 1.</summary>
	public static Host Race(Host host, string race = "Menu.T1FirstRace")
	{
		Choose(host, race).Do("Menu.SelectFirstPlayer");
		Until(() => GameManager.Instance.racestart);
		return host;
	}

	public static void Until(Func<bool> done, float seconds = 8)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
			Engine.Step();
		Assert.True(done());
	}
}
