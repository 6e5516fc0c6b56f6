using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the scenes, loads scene 0, turns typed commands into clicks, keys and
/// waiting, and tells what the screen shows.
/// </summary>
public class Host
{
	int ads, exitAds;

	/// <summary>
	/// Scenes are added in build order, so index 0 is Splash. LoadLevel only queues the load for
	/// after the current frame, so nothing of the splash exists until the steps run.
	/// </summary>
	public Host()
	{
		Engine.Reset();
		SceneManager.AddScene("Splash", Scenes.Splash);
		SceneManager.AddScene("Menu", Scenes.Menu);
		Application.LoadLevel(0);
		Engine.Step();
		Engine.Step();
		// Ad counts as of now, so the first Show reports only ads shown after construction.
		ads = AdsManager.Instance.shown;
		exitAds = StartAppWrapper.shown;
	}

	/// <summary>
	/// "Menu.Play" clicks a button; "key K", "down K" and "up K" press keys; "wait S" runs the game;
	/// "hold Menu.Run S" taps a button every frame.
	/// </summary>
	public string Do(string command)
	{
		// An empty command leaves no words; words[0] then throws IndexOutOfRangeException and the
		// help text is returned.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
			case "wait":
				Engine.Run(Seconds(words[1]));
				break;
			case "key":
				Input.Press(Enum.Parse<KeyCode>(words[1]));
				Engine.Step();
				Input.Release(Enum.Parse<KeyCode>(words[1]));
				Engine.Step();
				break;
			case "down":
				Input.Press(Enum.Parse<KeyCode>(words[1]));
				Engine.Step();
				break;
			case "up":
				Input.Release(Enum.Parse<KeyCode>(words[1]));
				Engine.Step();
				break;
			case "hold":
				// Counts 60 frames per second: "hold Menu.Run 0.5" taps 30 times. It stops early
				// once the game quits.
				for (int i = 0; i < Seconds(words[2]) * 60 && !Engine.quit; i++)
				{
					Click(words[1]);
					Engine.Step();
				}
				break;
			default:
				Click(words[0]);
				Engine.Step();
				break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			// Unknown keys and buttons (ArgumentException), bad numbers (FormatException) and
			// missing words end here; other exceptions still propagate.
			return "? " + e.Message + "\n" + "commands: Menu.Play (a button), key K, down K, up K, wait S, hold Menu.Run S";
		}
		return Show();
	}

	static float Seconds(string word)
	{
		// Invariant culture, so "1.8" means 1.8 seconds whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// A button's OnClick: that public method of the scene's script.
	static void Click(string button)
	{
		string[] parts = button.Split('.');
		foreach (GameObject go in Engine.sceneObjects)
		{
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
			{
				// Only "Type.Method" with exactly one dot can match; the first script in scene
				// order whose type name and public instance method match gets the call.
				if (parts.Length == 2 && script.GetType().Name == parts[0] && script.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance) != null)
				{
					Engine.Send(script, parts[1]);
					return;
				}
			}
		}
		throw new ArgumentException("no button " + button);
	}

	public string Show()
	{
		var lines = new List<string>();
		foreach (var drawn in GUI.drawn)
			lines.Add("splash " + drawn.texture.name + ", alpha " + drawn.alpha.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (GameObject go in Engine.sceneObjects)
			if (go.transform.parent == null && (go.name == "Canvas" || go.name == "World") && go.activeInHierarchy)
				lines.Add((go.name == "Canvas" ? "shown: " : "world: ") + string.Join(", ", Children(go)));
		if (SoundLibrary.Instance != null)
		{
			var music = new List<string>();
			foreach (AudioSource source in SoundLibrary.Instance.sounds)
				if (source.isPlaying)
					music.Add(source.gameObject.name);
			lines.Add("sound " + (AudioListener.pause ? "paused" : "on") + ", playing: " + string.Join(", ", music));
		}
		GameManager game = GameManager.Instance;
		if (game != null && (game.player != null || OpponentSpawnr.Instance.oppnent != null))
		{
			// Any tournament other than 1 or 2 takes cup 3's finish.
			GameObject finish = game.tournament == 1 ? game.t1PointC : game.tournament == 2 ? game.t2PointC : game.t3PointC;
			lines.Add("race: player " + ToGo(game.player, finish) + ", opponent " + ToGo(OpponentSpawnr.Instance.oppnent, finish));
		}
		// An ad is told only if its count grew since the last Show; the baselines then move up, so
		// each ad is told once.
		if (AdsManager.Instance.shown > ads)
			lines.Add("an ad shows");
		if (StartAppWrapper.shown > exitAds)
			lines.Add("an exit ad shows");
		ads = AdsManager.Instance.shown;
		exitAds = StartAppWrapper.shown;
		if (Engine.quit)
			lines.Add("the game quits");
		return string.Join("\n", lines);
	}

	static string ToGo(GameObject bull, GameObject finish)
	{
		if (bull == null)
			return "not there";
		// The track runs toward negative z, so this is the distance left: z 0 against a finish at
		// -50 gives "50.0 to go". Past the finish it turns negative.
		return (bull.transform.position.z - finish.transform.position.z).ToString("0.0", CultureInfo.InvariantCulture) + " to go";
	}

	// The active children of an object, each with its text, a button that is off, and its own active children.
	static List<string> Children(GameObject go)
	{
		var shown = new List<string>();
		for (int i = 0; i < go.transform.childCount; i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			// Only activeSelf is checked, since this is reached only through active parents.
			if (!child.activeSelf)
				continue;
			string s = child.name;
			Text text = child.GetComponent<Text>();
			if (text != null)
				s += " \"" + text.text + "\"";
			Button button = child.GetComponent<Button>();
			if (button != null && !button.interactable)
				s += " (off)";
			List<string> inner = Children(child);
			if (inner.Count > 0)
				s += " [" + string.Join(", ", inner) + "]";
			shown.Add(s);
		}
		return shown;
	}
}
