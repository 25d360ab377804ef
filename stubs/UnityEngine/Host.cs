// Stand-in for the Unity engine (UnityEngine): the host's part. Unity has none of these members;
// here they let a host (the example, the tests) do the Unity player's work: build scenes, feed
// input, play frames and read what the GUI drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Scene builders by build index, called by Application.LoadLevel.</summary>
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();

		/// <summary>An empty scene, cleared prefs, time and input, a 1000 by 600 screen.</summary>
		public static void Reset()
		{
			Scene.Clear();
			levels.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Screen.width = 1000;
			Screen.height = 600;
			Application.loadedLevel = 0;
			AudioListener.volume = 1;
			Input.held.Clear();
			Input.axes.Clear();
			Input.mouseHeld = new bool[3];
			Input.mousePosition = Vector3.zero;
			Input.EndFrame();
			GUI.Reset();
			Debug.log.Clear();
			Sounds.Clear();
		}

		/// <summary>Plays one frame of step seconds (scaled by Time.timeScale).</summary>
		public static void Frame(float step = 1f / 60f)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Scene.Frame();
			Input.EndFrame();
		}

		/// <summary>Plays frames for seconds of unscaled time.</summary>
		public static void Play(float seconds, float step = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += step) Frame(step);
		}

		/// <summary>Holds or lets go of a key; the change counts as down or up in the next frame.</summary>
		public static void Key(KeyCode key, bool held)
		{
			if (held && Input.held.Add(key)) Input.down.Add(key);
			if (!held && Input.held.Remove(key)) Input.up.Add(key);
		}

		/// <summary>Holds or lets go of a mouse button at a screen point (y up).</summary>
		public static void Mouse(int button, bool held, Vector2 position)
		{
			Input.mousePosition = position;
			if (held && !Input.mouseHeld[button]) Input.mouseDown[button] = true;
			if (!held && Input.mouseHeld[button]) Input.mouseUp[button] = true;
			Input.mouseHeld[button] = held;
		}

		/// <summary>The touches of the next frame only.</summary>
		public static void Touches(params Touch[] touches) { Input.touches = touches; }

		public static void Axis(string name, float value) { Input.axes[name] = value; }

		/// <summary>A GUI click at a point in GUI coordinates (y down), for the next frame only.</summary>
		public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }

		/// <summary>What the GUI drew in the last frame.</summary>
		public static List<GUI.Drawn> Drawn { get { return GUI.drawn; } }

		/// <summary>The Debug.Log lines so far.</summary>
		public static List<string> Log { get { return Debug.log; } }

		/// <summary>The clips that AudioSource.PlayOneShot played so far, by name.</summary>
		public static List<string> Sounds = new List<string>();
	}
}
