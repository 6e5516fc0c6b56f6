using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the state of the race the other scripts share: the highest unlocked bull and the chosen
/// one, the coins, the tournament and race, and the track objects. It spawns the player's bull,
/// starts the race and keeps the coin total.
/// </summary>
public class GameManager : MonoBehaviour {

	public int bull;
	public int selectedBull;
	public int totalCoins;
	public int coins;
	public int race;
	public int tournament;
	public bool racestart;
	public bool raceEnd;
	public GameObject player;
	public GameObject[] playerPrefabs;
	public GameObject track1SpawnPoint;
	public GameObject track2SpawnPoint;
	public GameObject track3SpawnPoint;
	public GameObject MenuCam;
	public GameObject timerPanel;
	public Text totalCoinsText;
	public Text loseCoinsText;
	public GameObject track1Audience;
	public GameObject track2Audience;
	public GameObject track3Audience;
	public GameObject t1PointA;
	public GameObject t1PointB;
	public GameObject t1PointC;
	public GameObject t1PointD;
	public GameObject t2PointA;
	public GameObject t2PointB;
	public GameObject t2PointC;
	public GameObject t2PointD;
	public GameObject t3PointA;
	public GameObject t3PointB;
	public GameObject t3PointC;
	public GameObject t3PointD;
	private static GameManager instance;
	public static GameManager Instance{
		get{
			return instance;
		}
	}
	
	/// <summary>
	/// The coin total is read here, not in Start, because Menu.Start shows it.
	/// </summary>
	public void Awake()
	{
		instance = this;
		totalCoins = PlayerPrefs.GetInt("Coins", 0);
	}
	
	/// <summary>
	/// Invoked by name from OpponentSpawnr. Bull 1 to 4 is playerPrefabs 0 to 3.
	/// </summary>
	public void SpawnPlayer()
	{
		GameObject spawnPoint = SpawnPoint();
		player = Instantiate(playerPrefabs[selectedBull - 1], spawnPoint.transform.position, spawnPoint.transform.rotation) as GameObject;
	}
	
	/// <summary>
	/// Like Movement, any tournament other than 1 or 2 uses tournament 3's track.
	/// </summary>
	GameObject SpawnPoint()
	{
		if (tournament == 1)
			return track1SpawnPoint;
		else if (tournament == 2)
			return track2SpawnPoint;
		return track3SpawnPoint;
	}
	
	/// <summary>
	/// Called by energyBarValue when the countdown ends. The opponent's Movement stays off from its
	/// spawn until now.
	/// </summary>
	public void StartRace()
	{
		racestart = true;
		OpponentSpawnr.Instance.oppnent.GetComponent<Movement>().enabled = true;
		OppnentAi.Instance.oppnent1AI.SetBool("Run", true);
		OppnentAi.Instance.oppnent2AI.SetBool("Run", true);
	}
	
	public void UpdateCoins()
	{
		totalCoins += coins;
		totalCoinsText.text = "" + totalCoins;
	}
	
	/// <summary>
	/// Runs the same race again: the kept player goes back to its spawn point at rest, and
	/// SpawnEnemy brings a new opponent and the countdown.
	/// </summary>
	public void RestartGame()
	{
		Destroy(OpponentSpawnr.Instance.oppnent);
		if (player != null)
		{
			GameObject spawnPoint = SpawnPoint();
			player.transform.position = spawnPoint.transform.position;
			player.transform.rotation = spawnPoint.transform.rotation;
			MovementControl.Instance.run = false;
			MovementControl.Instance.currentSpeed = 0;
		}
		racestart = false;
		raceEnd = false;
		OpponentSpawnr.Instance.SpawnEnemy(tournament, race);
	}
}
