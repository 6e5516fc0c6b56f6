/*
 * Pauses, resumes, restarts or leaves a race from the in-game buttons. Pausing sets Time.timeScale
 * to 0 and pauses all audio. Each of the other three buttons restores both, and Restart and Resume
 * also hide the pause menu.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {

	public int mainMenuSceneIndex;
	public GameObject pauseMenu;
	public bool p_menu;
	private static PauseController instance;
	public static PauseController Instance{
		get{
			return instance;
		}
	}
	public bool Pause;
	// Use this for initialization
	public void Awake()
	{
		instance = this;
	}
	
	void Start () {
		p_menu = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Restart()
	{
		GameManager.Instance.MenuCam.SetActive (true);
		GameManager.Instance.RestartGame ();
		Debug.Log("a");
		pauseMenu.SetActive (false);
		p_menu = false;
		SoundLibrary.Instance.sounds [1].Play ();
		AudioListener.pause  = false;
		Time.timeScale = 1f;
		
	}
	public void PauseBtn()
	{
		p_menu = true;
		SoundLibrary.Instance.sounds [1].Stop ();
		SoundLibrary.Instance.sounds [0].Play ();
		// An ad is shown only while the noads preference is 0, which is also what GetInt returns
		// when the key was never saved.
		if (PlayerPrefs.GetInt("noads",0) == 0) {			
			AdsManager.Instance.ShowUnityAdmobHeyzap();		
		}
		AudioListener.pause  = true;
		// The race stands still until ResumeBtn, Restart or HomeBtn puts the time scale back.
		Time.timeScale = 0f;
		// If a win or lose panel is already open, the pause menu stays hidden, though time and
		// audio are still paused.
		if(EndPoint.Instance.WinPanel.activeSelf == false && EndPoint.Instance.LosePanel.activeSelf == false)
			pauseMenu.SetActive (true);
		
		
	}
	public void ResumeBtn()
	{
		
		SoundLibrary.Instance.sounds [1].Play ();
		AudioListener.pause  = false;
		Pause = false;
		p_menu = false;
		pauseMenu.SetActive (false);
		Time.timeScale = 1f;
	}
	public void HomeBtn()
	{
		GameManager.Instance.MenuCam.SetActive (true);
		p_menu = false;
		Menu.Instance.m_menu = true;
		GameManager.Instance.racestart = false;
		// Reloads the current scene, then destroys the spawned opponent and the player and clears
		// the race flags.
		Application.LoadLevel (Application.loadedLevel);
		Destroy(OpponentSpawnr.Instance.oppnent);
		Destroy(GameManager.Instance.player);
		GameManager.Instance.raceEnd = false;
		AudioListener.pause  = false;
		Time.timeScale = 1f;
			
	}
}
