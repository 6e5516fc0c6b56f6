/*
 * Holds the scene's audio sources in one array reached through Instance; PauseController plays and
 * stops entries 0 and 1.
 */
using UnityEngine;

public class SoundLibrary : MonoBehaviour {

	public AudioSource[] sounds;
	private static SoundLibrary instance;
	
	public static SoundLibrary Instance{
		get{
			return instance;
		}
	}
	
	public void Awake()
	{
		instance = this;
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
