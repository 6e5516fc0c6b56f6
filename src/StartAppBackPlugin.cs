/*
 * Loads a StartApp ad on start, and quits the app when Escape is released and the StartApp back
 * handler returns false.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {


	void Start () {
		StartApp.StartAppWrapper.loadAd();
	}

	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) == true && StartApp.StartAppWrapper.onBackPressed (this.gameObject.name) == false)
		{
			exit();
		}
	}

	void exit ()
	{
		Application.Quit ();
	}
}
