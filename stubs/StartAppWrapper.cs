// Stand-in for the StartApp plug-in: there is no ad network here. It holds one exit ad, which a
// back press shows; with none loaded, the back press is left to the game.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool adLoaded;
		public static int shown;

		public static void loadAd()
		{
			adLoaded = true;
		}

		public static bool onBackPressed(string gameObjectName)
		{
			if (!adLoaded)
				return false;
			adLoaded = false;
			shown++;
			Debug.Log("StartApp exit ad shown for " + gameObjectName);
			return true;
		}
	}
}
