/*
 * Shows a logo that fades in, waits, fades out and loads levelToLoad. Update moves alpha according
 * to status, while OnGUI draws the logo and switches status at the ends of the fade: above 1 it
 * starts waiting, below 0 it finishes. With LoadNextLevelThenFadeOut, the level loads as soon as
 * the logo is fully visible, and this object and its camera survive the load so the logo fades out
 * over the new scene. With FadeOutThenLoadNextLevel, the level loads after the fade out.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
	private enum FadeStatus
	{
		Paused,
		FadeIn,
		FadeWaiting,
		FadeOut
	}
	
	public enum SplashType
	{
		LoadNextLevelThenFadeOut,
		FadeOutThenLoadNextLevel
	}
	
	public enum LogoPositioning
	{
		Centered,
		Stretched
	}

	public float fadeSpeed = 0.3f;
	public float waitTime = 0.5f;	
	public int guiDepth;
	public string levelToLoad;
	public Texture2D splashLogo;
	
	public bool waitForInput = false;
	
	public bool startAutomatically = true;
	
	public SplashType splashType = SplashType.LoadNextLevelThenFadeOut;
	
	/// <summary>
	/// Set to Time.time when alpha first passes 1; FadeWaiting ends waitTime seconds after that
	/// unless it waits for input.
	/// </summary>
	public float timeFadingInFinished = 1f;
	/// <summary>
	/// Starting at 0.5 with fadeSpeed 0.3, the fade in takes about (1 - 0.5) / 0.3 ≈ 1.7 seconds.
	/// </summary>
	public float alpha = .5f;
	private FadeStatus status = FadeStatus.FadeIn;
	
	private Camera oldCam = null;
	private GameObject oldCamGO = null;
	
	public LogoPositioning logoPositioning = LogoPositioning.Centered;
	private Rect splashLogoPos = new Rect();
	
	private bool loadingNextLevel = false;
	
	/// <summary>
	/// Setup the splashscreen, save all the neccesary variables.
	/// </summary>
	void Start () 
	{
		// When not starting automatically, status stays Paused, which Update ignores, until
		// StartSplash is called.
		if(startAutomatically)
		{
			status=FadeStatus.FadeIn;
		}
		else
		{
			status=FadeStatus.Paused;
		}
		
		this.oldCam = Camera.main;
		this.oldCamGO = Camera.main.gameObject;
		
		if(logoPositioning == LogoPositioning.Centered)
		{
			// Centered keeps the logo at its own size, e.g. a 512 pixel wide logo on a 1920 pixel
			// screen gets x = 960 - 256 = 704; Stretched fills the screen.
			this.splashLogoPos.x=(Screen.width*0.5f) - (splashLogo.width*0.5f);
			this.splashLogoPos.y=(Screen.height*0.5f) - (splashLogo.height*0.5f);
			this.splashLogoPos.width=splashLogo.width;
			this.splashLogoPos.height=splashLogo.height;
		}
		else
		{
			this.splashLogoPos.x = 0;
			this.splashLogoPos.y = 0;
			this.splashLogoPos.width = Screen.width;
			this.splashLogoPos.height = Screen.height;
		}
		
		if(splashType == SplashType.LoadNextLevelThenFadeOut) {
			// Kept across the load so the logo can go on fading out over the next scene.
			DontDestroyOnLoad(this);
			DontDestroyOnLoad(Camera.main);
		}
		
		// Only logs a warning; the load is still attempted later.
		if(Application.levelCount <= 1 || levelToLoad==string.Empty)
		{
			Debug.LogWarning("Invalid levelToLoad value.");
		}
	}
	
	public void StartSplash()
	{
		status=FadeStatus.FadeIn;
	}
	
	/// <summary>
	/// Fade out the logo on unity startup.
	/// </summary>
	void Update () 
	{
		switch(status)
		{
			case FadeStatus.FadeIn:
				this.alpha+=this.fadeSpeed*Time.deltaTime;
				break;
				
			case FadeStatus.FadeWaiting:
				if(!waitForInput && Time.time >= this.timeFadingInFinished + this.waitTime 
					|| waitForInput && Input.anyKey)
				{
					this.status=FadeStatus.FadeOut;
				}
				break;
				
			case FadeStatus.FadeOut:
				// Fades out at twice the fade in rate, so from 1 at speed 0.3 it takes about 1 /
				// 0.6 ≈ 1.7 seconds.
				this.alpha+=-this.fadeSpeed*Time.deltaTime*2.0f;  // (Increasing 2.0f doubles the fade out speed)
				break;	
		}
	}
	
	/// <summary>
	/// Render the GUI.
	/// </summary>
	void OnGUI()
	{	
		GUI.depth = this.guiDepth;
		
		if(splashLogo!=null)
		{
			GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, Mathf.Clamp01( alpha ) );
			
			GUI.DrawTexture(this.splashLogoPos, splashLogo);
			
			if(alpha>1.0f)
			{
				this.status=FadeStatus.FadeWaiting;
				this.timeFadingInFinished = Time.time;
				
				alpha=1.0f;
				
				if(this.splashType == SplashType.LoadNextLevelThenFadeOut) {
					// Lowers the kept camera's depth so the loaded scene's cameras draw over it
					// while the logo keeps fading.
					this.oldCam.depth = -1000; // Override the old camera.
					
					this.loadingNextLevel = true;
					if(Application.levelCount >= 1) {
						Application.LoadLevel(this.levelToLoad);
					}
				}
			}
			if(alpha<0.0f)
			{
				if(splashType == SplashType.FadeOutThenLoadNextLevel) {
					if(Application.levelCount >= 1) {
						Application.LoadLevel(this.levelToLoad);
					}
				}
				else {
					Destroy(oldCamGO); // Remove the old camera, it's just used fore logo rendering
					Destroy(this);
				}
			}
		}
	}
	
	void OnLevelWasLoaded(int lvlIdx) 
	{
		// Only when this script started the load, it removes the kept camera's AudioListener and
		// GUILayer so that camera no longer listens or adds a GUI layer in the new scene.
		if(loadingNextLevel) {
			Destroy(this.oldCam.GetComponent<AudioListener>());
			Destroy(this.oldCam.GetComponent<GUILayer>());
		}
	}
	
	/// <summary>
	/// Draw a GIZMO so that we don't lose the SplashScreen in the editor ;)
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = new Color(1f, 0f, 0f, .5f);
		Gizmos.DrawCube(transform.position, new Vector3(1f, 1f, 1f));
	}
}
