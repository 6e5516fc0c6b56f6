// Stand-ins for Unity's audio, camera, animator, collider and immediate GUI, written from the
// game's scripts. Nothing is heard or drawn: each keeps the state the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class GUILayer : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float depth;

		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && c != null && c.enabled)
						return c;
				}
				return null;
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters;

		public void SetFloat(string name, float value) { Set(name, value); }
		public void SetBool(string name, bool value) { Set(name, value); }

		// Made on first use, so that a copy of a prefab never shares the prefab's parameters.
		void Set(string name, object value)
		{
			if (parameters == null)
				parameters = new Dictionary<string, object>();
			parameters[name] = value;
		}
	}

	/// <summary>A box trigger of this size around its object.</summary>
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = new Color(1, 1, 1, 1);

		/// <summary>What was drawn this frame, with its alpha.</summary>
		public static readonly List<(Texture2D texture, float alpha)> drawn = new List<(Texture2D, float)>();

		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((image, color.a)); }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
