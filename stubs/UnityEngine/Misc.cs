// Stand-in for the rest of the Unity engine that the scripts call (UnityEngine.dll is not served by any
// package): time, input the host sets, sound the host prints, animation clips, PlayerPrefs kept in a
// text file, level loading, and the camera and render settings, which keep their values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		internal static double now;
		internal static double levelLoadTime;

		public static float time { get { return (float)now; } }
		/// <summary>
		/// Always one 1/60 s step times timeScale in this stub, while Unity's deltaTime follows the
		/// real length of each frame.
		/// </summary>
		public static float deltaTime { get { return (float)(Engine.step * timeScale); } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelLoadTime); } }

		internal static void advance()
		{
			now += Engine.step * timeScale;
		}

		internal static void reset()
		{
			now = 0;
			levelLoadTime = 0;
			timeScale = 1;
		}
	}

	public enum KeyCode
	{
		Return,
		P,
		Q,
		C,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool anyKey { get { return held.Count > 0; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		public static float GetAxis(string axisName)
		{
			// Jumps straight to -1, 0 or 1 and gives 0 for any other name, while Unity smooths the
			// value and throws for an axis that isn't set up.
			return axisName == "Horizontal" ? axis(KeyCode.RightArrow, KeyCode.LeftArrow) : axisName == "Vertical" ? axis(KeyCode.UpArrow, KeyCode.DownArrow) : 0;
		}

		static float axis(KeyCode positive, KeyCode negative)
		{
			return (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
		}
	}

	public struct Touch
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// tells the host the name of the sound's object when it starts
	public class AudioSource : Component
	{
		float loudness = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public float volume
		{
			get { return loudness; }
			set { loudness = Mathf.Clamp(value, 0, 1); }
		}

		public void Play()
		{
			// isPlaying stays true until Stop here, while in Unity it turns false on its own when
			// the clip finishes.
			isPlaying = true;
			Engine.log.Add("sound: " + gameObject.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string clipName]
		{
			get
			{
				if (!states.TryGetValue(clipName, out AnimationState state))
				{
					states[clipName] = state = new AnimationState();
				}
				return state;
			}
		}

		public void Play(string animation)
		{
			playing = animation;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			// fadeLength is ignored, so the clip switches at once, where Unity blends into it over
			// that time.
			playing = animation;
		}
	}

	public class Camera : Component
	{
		public Color backgroundColor;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static Color fogColor;
		public static float fogDensity;
	}

	// the editor's drawing: never called in a running game
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawRay(Vector3 from, Vector3 direction)
		{
		}
	}

	public static class Application
	{
		// the host's scene of that name is built at the start of the next frame
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Engine.log.Add("open: " + url);
		}
	}

	// one "key=value" line a key, in the file PLAYERPREFS names, else in the home folder
	public static class PlayerPrefs
	{
		static string loadedPath;
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		static Dictionary<string, string> load()
		{
			string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mronions-playerprefs");
			if (path != loadedPath)
			{
				loadedPath = path;
				prefs = new Dictionary<string, string>();
				foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
				{
					string[] pair = line.Split('=', 2);
					if (pair.Length == 2)
					{
						prefs[pair[0]] = pair[1];
					}
				}
			}
			return prefs;
		}

		static void save(string key, string value)
		{
			if (value == null)
			{
				load().Remove(key);
			}
			else
			{
				load()[key] = value;
			}
			// Every set or delete rewrites the whole file at once, while Unity keeps changes in
			// memory until Save or quitting.
			File.WriteAllLines(loadedPath, new List<string>(prefs.Keys).ConvertAll(k => k + "=" + prefs[k]));
		}

		public static bool HasKey(string key)
		{
			return load().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return load().TryGetValue(key, out string value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : 0;
		}

		public static float GetFloat(string key)
		{
			return load().TryGetValue(key, out string value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			save(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			save(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void DeleteKey(string key)
		{
			save(key, null);
		}
	}
}
