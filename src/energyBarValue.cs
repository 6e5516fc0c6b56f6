/*
 * Runs the short countdown before a race. OpponentSpawnr.StartTimer sets startTimer, and the next
 * Update turns it into a deadline RegenInterval seconds ahead. While no race runs, each frame
 * shows the seconds left, and Regenerate starts the race once the deadline passes. While
 * GameManager reports a race running, the deadline follows the clock and the tutorial is shown
 * only in tournament 1, race 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class energyBarValue : MonoBehaviour {

	string timeString;
	public bool go;
	public Text nextlifetime;
	int nextLife;
	int RegenInterval = 3;
	public bool startTimer;
	private static energyBarValue instance;
	
	
	public static energyBarValue Instance{
		get{
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// Whole seconds since 1970-01-01 UTC, truncated to an int.
	/// </summary>
	public int UnixTimestamp(){
		return (int)System.Math.Truncate(System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1)).TotalSeconds); 
	}
	public int SecondsRemaining(){
		return Mathf.Max(0, nextLife - UnixTimestamp());	
	}
	
	void Start () {	
		Debug.Log ("Timer");
	}
	public void Update(){
		Debug.Log(startTimer);
		if(startTimer){
			// E.g. at timestamp 1000 the deadline is 1003, so the text counts 3, 2, 1, and the
			// race starts in the frame when the clock reaches 1003.
			nextLife= UnixTimestamp() + RegenInterval;
			Debug.Log ("unix" + UnixTimestamp());
			Debug.Log ("next" + nextLife);
			startTimer = false;
		}
		if(GameManager.Instance.racestart == false)
		{
			nextlifetime.text = string.Empty + GetTimeString(SecondsRemaining());
			Regenerate();
		}
		if (GameManager.Instance.racestart == true) {
			if (GameManager.Instance.race == 1 && GameManager.Instance.tournament == 1) {
				Menu.Instance.tutorial.SetActive (true);
			} else {
				Menu.Instance.tutorial.SetActive (false);
			}
			nextLife = UnixTimestamp ();
			
			Regenerate ();
		}
	}
	public void Regenerate(){
		int currentTimestamp = UnixTimestamp();			
		if(currentTimestamp >= nextLife && GameManager.Instance.racestart == false)
		{
			GameManager.Instance.StartRace();
			GameManager.Instance.timerPanel.SetActive(false);
		}
	}
	public string GetTimeString(int timeTkn){
		// Outside a race only the seconds part is shown, e.g. 75 gives "1:15" during a race and
		// "15" otherwise.
		int minute = timeTkn / 60;
		int seconds = timeTkn % 60;
		if(GameManager.Instance.racestart == true)
			timeString = minute.ToString() + ":" + seconds.ToString();
		else 
		
			timeString = seconds.ToString();
		if (GameManager.Instance.racestart == true) {
			timeString = minute.ToString() + ":" + seconds.ToString();
		}
		
		return timeString;
	}
	
}
