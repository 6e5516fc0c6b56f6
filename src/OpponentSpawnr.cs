/*
 * Starts a race against one computer opponent. A caller passes a tournament and race number to
 * SpawnEnemy. It hides the bull selection camera, spawns the matching opponent prefab at that
 * tournament's spawn point and gives the opponent AI a speed. It also asks GameManager to spawn
 * the player two seconds later if none exists. Two seconds after the spawn, StartTimer shows the
 * timer panel and flags energyBarValue to begin its pre-race countdown. Instance is set in Awake
 * and is read by other scripts, for example to destroy the spawned opponent when returning home.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpponentSpawnr : MonoBehaviour {

	/// <summary>
	/// Spawn points for tournaments 1, 2 and 3. Only their positions are used, except race 1 of
	/// tournament 2, which also takes the spawn point's rotation.
	/// </summary>
	public GameObject track1SpawnPoint;
	public GameObject track2SpawnPoint;
	public GameObject track3SpawnPoint;
	/// <summary>
	/// Holds the opponent created by the most recent SpawnEnemy call; PauseController.HomeBtn
	/// destroys it.
	/// </summary>
	public GameObject oppnent;
	/// <summary>
	/// SpawnEnemy reads indices 0 to 5, so the array needs at least six entries.
	/// </summary>
	public GameObject[] oppnentPrefabs;
	public bool spawnTime;
	private static OpponentSpawnr instance;
	public static OpponentSpawnr Instance{
		get{
			return instance;
		}
	}
	// Use this for initialization
	public void Awake()
	{
		instance = this;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each tournament and race pair picks a prefab and a speed. Tournament 1 gives 10, 11 and 12
	/// for races 1 to 3, tournament 2 gives 13, 14, 15 and 15 for races 1 to 4, and tournament 3
	/// gives 16 to 20 for races 1 to 6, with races 1 and 2 both at 16. Any other pair spawns and
	/// schedules nothing, but the selection camera is still hidden.
	/// </summary>
	public void SpawnEnemy(int tournamentNo, int raceNo)
	{
		Menu.Instance.bullSelectionCam.SetActive(false);
		switch(tournamentNo)
		{
		case 1:
			if(raceNo == 1)
			{
				Debug.Log("1");
				// The speed goes through the OppnentAi singleton right after the opponent is
				// created. The player spawn and the countdown are both delayed by two seconds.
				oppnent = Instantiate(oppnentPrefabs[0], track1SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(10f);
				// A player is only spawned when GameManager has none, so an existing player object
				// is left in place.
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);
				Invoke("StartTimer", 2f);
				Debug.Log(Time.timeScale);
			}
			else if(raceNo == 2)
			{
				oppnent = Instantiate(oppnentPrefabs[1], track1SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(11f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);	
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 3)
			{
				oppnent = Instantiate(oppnentPrefabs[2], track1SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(12f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			break;
		case 2:
			if(raceNo == 1)
			{
				Debug.Log("1");
				oppnent = Instantiate(oppnentPrefabs[3], track2SpawnPoint.transform.position, track2SpawnPoint.transform.rotation) as GameObject ;
				OppnentAi.Instance.SetSpeed(13f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 2)
			{
				oppnent = Instantiate(oppnentPrefabs[1], track2SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(14f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 3)
			{
				oppnent = Instantiate(oppnentPrefabs[2], track2SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(15f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 4)
			{
				oppnent = Instantiate(oppnentPrefabs[4], track2SpawnPoint.transform.position, new Quaternion(0,180,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(15f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			break;
		case 3:
			if(raceNo == 1)
			{
				Debug.Log("1");
				oppnent = Instantiate(oppnentPrefabs[5], track3SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(16f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 2)
			{
				oppnent = Instantiate(oppnentPrefabs[4], track3SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(16f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 3)
			{
				oppnent = Instantiate(oppnentPrefabs[2], track3SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(17f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 4)
			{
				oppnent = Instantiate(oppnentPrefabs[4], track3SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(18f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 5)
			{
				oppnent = Instantiate(oppnentPrefabs[2], track3SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(19f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			else if(raceNo == 6)
			{
				oppnent = Instantiate(oppnentPrefabs[4], track3SpawnPoint.transform.position, new Quaternion(0,90,0,0)) as GameObject ;
				OppnentAi.Instance.SetSpeed(20f);
				if(GameManager.Instance.player == null)
					GameManager.Instance.Invoke("SpawnPlayer",2f);		
				Invoke("StartTimer", 2f);
			}
			break;

		}

	}
	/// <summary>
	/// Invoked two seconds after a spawn. On its next frame, energyBarValue.Update sees startTimer,
	/// sets its three-second deadline and clears the flag.
	/// </summary>
	public void StartTimer()
	{
		GameManager.Instance.timerPanel.SetActive (true);
		energyBarValue.Instance.startTimer = true;
        Debug.Log("A" + energyBarValue.Instance.startTimer);
	}


}
