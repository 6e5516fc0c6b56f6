using UnityEngine;

/// <summary>
/// The player's finish line, the twin of the opponent's pointC. The player's bull reaching it
/// before the race has ended wins the race and its coins, and opens the next race.
/// </summary>
public class EndPoint : MonoBehaviour {

	public GameObject WinPanel;
	public GameObject LosePanel;
	int winCoins = 100;
	private static EndPoint instance;
	public static EndPoint Instance{
		get{
			return instance;
		}
	}
	
	public void Awake()
	{
		instance = this;
	}
	
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player" && !GameManager.Instance.raceEnd)
		{
			Menu.Instance.tutorial.SetActive(false);
			WinPanel.SetActive(true);
			if (PlayerPrefs.GetInt("noads", 0) == 0)
			{
				AdsManager.Instance.ShowUnityAdmobHeyzap();
			}
			GameManager.Instance.coins = winCoins;
			GameManager.Instance.UpdateCoins();
			PlayerPrefs.SetInt("Coins", GameManager.Instance.totalCoins);
			SaveLevel();
			GameManager.Instance.raceEnd = true;
			GameManager.Instance.racestart = false;
		}
	}
	
	/// <summary>
	/// "Level" is the global race number that LevelManager reads: tournament 1 has races 1 to 3,
	/// tournament 2 races 4 to 7 and tournament 3 races 8 to 13, and 14 means all are won. Only a
	/// win of the saved level moves it on; winning an earlier race again changes nothing.
	/// </summary>
	void SaveLevel()
	{
		int level = GameManager.Instance.race;
		if (GameManager.Instance.tournament == 2)
			level += 3;
		else if (GameManager.Instance.tournament == 3)
			level += 7;
		if (level != PlayerPrefs.GetInt("Level", 1))
			return;
		level++;
		PlayerPrefs.SetInt("Level", level);
		if (level > 7)
			PlayerPrefs.SetInt("Tournament", 3);
		else if (level > 3)
			PlayerPrefs.SetInt("Tournament", 2);
		else
			PlayerPrefs.SetInt("Tournament", 1);
		LevelManager.Instance.UpdateStat();
	}
}
