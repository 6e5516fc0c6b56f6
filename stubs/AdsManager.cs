// Stand-in for the ad mediation plug-in: there is no ad network here. It counts and logs each ad
// that would be shown, and never sets "noads".
using UnityEngine;

public class AdsManager
{
	private static readonly AdsManager instance = new AdsManager();
	public static AdsManager Instance{
		get{
			return instance;
		}
	}
	public int shown;

	public void ShowUnityAdmobHeyzap()
	{
		shown++;
		Debug.Log("Ad shown");
	}
}
