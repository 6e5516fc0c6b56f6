// Stand-in for Unity's build list of scenes: the host registers each scene with the code that builds it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }
	}
}
