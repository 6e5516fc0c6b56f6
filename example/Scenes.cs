using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the editor: the two scenes laid out in code, with every public field the
/// scripts name wired to an object of that name.
/// </summary>
public static class Scenes
{
	// Each cup's track runs from z 0 down to the finish at z -50: the opponent's lane at x, the
	// player's at x + 4. A half turn about y faces down the track.
	const float finish = -50f;
	static readonly Quaternion downTrack = new Quaternion(0, 1, 0, 0);
	static readonly float[] bullSpeeds = { 14f, 18f, 22f, 28f };

	public static void Splash()
	{
		Camera("SplashCamera", null, true);
		var splash = Make("SplashScreen").AddComponent<SplashScreen>();
		splash.splashLogo = new Texture2D(256, 256) { name = "logo" };
		splash.levelToLoad = "Menu";
	}

	public static void Menu()
	{
		GameObject canvas = Make("Canvas"), world = Make("World");
		var menu = Make("Menu").AddComponent<Menu>();
		// Every panel starts off; the next line turns on only the main menu.
		Wire(menu, canvas, "mainMenu quitMenu tutorial optionMenu tournamentSelectionMenu firstTournamentRacePanel secondTournamentRacePanel thirdTournamentRacePanel playerSelectionPanel gamePanel unlockPanel", false);
		menu.mainMenu.SetActive(true);
		Wire(menu, menu.unlockPanel, "unlockText");
		Wire(menu, menu.optionMenu, "soundOn");
		Wire(menu, menu.optionMenu, "soundOff", false);
		Wire(menu, menu.playerSelectionPanel, "player2Lock player3Lock player4Lock rightBtn leftBtn firstPlayerBtn");
		Wire(menu, menu.playerSelectionPanel, "secondPlayerBtn thirdPlayerBtn fourthPlayerBtn", false);
		Wire(menu, menu.gamePanel, "pauseBtn");
		menu.bullSelectionCam = Camera("bullSelectionCam", world, false);
		Wire(menu, menu.bullSelectionCam, "bull1");
		Wire(menu, menu.bullSelectionCam, "bull2 bull3 bull4", false);

		var levels = Make("LevelManager").AddComponent<LevelManager>();
		Wire(levels, menu.tournamentSelectionMenu, "t2Lock t3Lock");
		Wire(levels, menu.tournamentSelectionMenu, "t2Unlock t3Unlock", false);
		GameObject[] racePanels = { menu.firstTournamentRacePanel, menu.secondTournamentRacePanel, menu.thirdTournamentRacePanel };
		// Races per cup: 3, 4 and 6.
		int[] races = { 3, 4, 6 };
		for (int t = 1; t <= 3; t++)
		{
			for (int r = 1; r <= races[t - 1]; r++)
			{
				string level = "t" + t + "Level" + r;
				// A cup's first race has no lock object and starts unlocked; later races start
				// locked. Every "Complete" mark starts hidden.
				if (r > 1)
					Wire(levels, racePanels[t - 1], level + "Lock");
				Wire(levels, racePanels[t - 1], level + "Unlock", r == 1);
				Wire(levels, racePanels[t - 1], level + "Complete", false);
			}
		}

		var sound = Make("SoundLibrary").AddComponent<SoundLibrary>();
		// menuMusic, at index 0, plays from the start.
		sound.sounds = new[] { Music("menuMusic", sound), Music("raceMusic", sound), Music("selectionMusic", sound) };
		sound.sounds[0].Play();
		var pause = Make("PauseController").AddComponent<PauseController>();
		Wire(pause, canvas, "pauseMenu", false);
		Make("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();

		var game = Make("GameManager").AddComponent<GameManager>();
		game.MenuCam = Camera("MenuCam", world, true);
		Wire(game, world, "track1Audience track2Audience track3Audience", false);
		Wire(game, menu.mainMenu, "totalCoinsText");
		Wire(game, canvas, "timerPanel", false);
		// Runs after the Wire above, which has already set game.timerPanel.
		Wire(game.timerPanel.AddComponent<energyBarValue>(), game.timerPanel, "nextlifetime");
		GameObject winPanel = Make("WinPanel", canvas, false), losePanel = Make("LosePanel", canvas, false);
		Wire(game, losePanel, "loseCoinsText");

		var spawner = Make("OpponentSpawnr").AddComponent<OpponentSpawnr>();
		for (int t = 1; t <= 3; t++)
		{
			// Cups sit 20 apart in x: 0, 20 and 40, each player lane 4 to the side.
			float x = (t - 1) * 20;
			Set(spawner, "track" + t + "SpawnPoint", Point("track" + t + "OpponentSpawn", x, 0, null));
			// "Untagged" is still a non-null tag, so PointA and the end point get trigger
			// colliders too.
			Set(game, "t" + t + "PointA", Point("t" + t + "PointA", x, -5, "Untagged"));
			Set(game, "t" + t + "PointB", Point("t" + t + "PointB", x, -20, "point b"));
			Set(game, "t" + t + "PointC", Point("t" + t + "PointC", x, finish, "pointC"));
			// PointD lies 10 past the finish, at z -60.
			Set(game, "t" + t + "PointD", Point("t" + t + "PointD", x, finish - 10, "pointD"));
			Set(game, "track" + t + "SpawnPoint", Point("track" + t + "PlayerSpawn", x + 4, 0, null));
			var end = Point("track" + t + "EndPoint", x + 4, finish, "Untagged").AddComponent<EndPoint>();
			end.WinPanel = winPanel;
			end.LosePanel = losePanel;
		}
		spawner.oppnentPrefabs = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject opponent = Engine.Prefab(new GameObject("Oppnent" + (i + 1)));
			opponent.AddComponent<Collider>();
			// The opponent's Movement starts off; the race tests expect it on only once the race
			// starts.
			opponent.AddComponent<Movement>().enabled = false;
			Wire(opponent.AddComponent<OppnentAi>(), opponent, "oppnent1AI oppnent2AI");
			spawner.oppnentPrefabs[i] = opponent;
		}
		game.playerPrefabs = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject bull = Engine.Prefab(new GameObject("Bull" + (i + 1)));
			bull.tag = "Player";
			bull.AddComponent<Collider>();
			var control = bull.AddComponent<MovementControl>();
			// Top speeds 14, 18, 22 and 28 for Bull1 to Bull4.
			control.forwardMaxSpeed = bullSpeeds[i];
			Wire(control, bull, "bullAnimator1 bullAnimator2");
			game.playerPrefabs[i] = bull;
		}
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		// Parented before SetActive, so the object is already in or out of the scene as its parent
		// is when it wakes.
		go.SetActive(active);
		return go;
	}

	// A child of parent for each field, named as the field; the field gets it, or its component of the field's type.
	static void Wire(object script, GameObject parent, string fields, bool active = true)
	{
		// Names are split on single spaces. Each must be a public field of the script, or GetField
		// gives null and SetValue throws; a field not of type GameObject must be a Component type,
		// since it is added to the child.
		foreach (string field in fields.Split(' '))
		{
			FieldInfo f = script.GetType().GetField(field);
			GameObject go = Make(field, parent, active);
			f.SetValue(script, f.FieldType == typeof(GameObject) ? go : go.AddComponent(f.FieldType));
		}
	}

	static void Set(object script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}

	static GameObject Camera(string name, GameObject parent, bool main)
	{
		// A camera that is not main starts inactive.
		GameObject go = Make(name, parent, main);
		go.AddComponent<Camera>();
		if (main)
		{
			go.tag = "MainCamera";
			go.AddComponent<AudioListener>();
			go.AddComponent<GUILayer>();
		}
		return go;
	}

	static AudioSource Music(string name, SoundLibrary sound)
	{
		return Make(name, sound.gameObject).AddComponent<AudioSource>();
	}

	// A point on a track, facing down it; a tagged one is a trigger.
	static GameObject Point(string name, float x, float z, string tag)
	{
		GameObject go = Make(name);
		go.transform.position = new Vector3(x, 0, z);
		go.transform.rotation = downTrack;
		// Every non-null tag, "Untagged" included, adds a 2 by 2 by 2 collider.
		if (tag != null)
		{
			go.tag = tag;
			go.AddComponent<Collider>().size = new Vector3(2, 2, 2);
		}
		return go;
	}
}
