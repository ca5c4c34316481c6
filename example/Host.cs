// The host's part of the engine: starts the game, runs its frames, turns typed commands into the
// player's clicks, keys and wheel and into the contacts that the physics would report, and prints
// what the GUI drew in the last frame, the sounds that started and the objects asked for.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	const string usage = "commands: wait S, click X Y, scroll DY, key K, hold K S, enter A B, exit A B, collide A B, part A B, velocity A X Y Z, show A, quit\n";

	// the scene "loading", whose Awake loads "hills", and the first frame of "hills"
	public static string start()
	{
		Engine.reset();
		Hills.register();
		Application.LoadLevel("loading");
		// runFrame builds a pending level only at the start of a frame, so two frames are needed:
		// one for the loading scene and one for hills.
		frames(2);
		return report("");
	}

	public static string command(string line)
	{
		// RemoveEmptyEntries with TrimEntries tolerates extra spaces. An empty line has no
		// words[0], and that IndexOutOfRangeException, like a missing argument, returns the usage
		// text.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string shown = "";
		try
		{
			switch (words[0])
			{
			case "wait":
				// Each second becomes 60 frames, rounded: wait 1.5 runs 90 frames.
				frames(seconds(words[1]));
				break;
			case "click":
				GUI.click = new Vector2(number(words[1]), number(words[2]));
				// runFrame clears GUI.click after OnGUI, so only the first frame sees the click;
				// the second frame runs without it before the report.
				frames(2);
				break;
			case "scroll":
				GUI.scroll = number(words[1]);
				frames(1);
				break;
			case "key":
			case "hold":
				KeyCode key = Enum.Parse<KeyCode>(words[1], true);
				bool tap = words[0] == "key";
				// key holds the key for one frame and runs one more frame after release; hold K
				// 0.5 holds it for 30 frames and reports straight after release. Input.down lasts
				// only the first frame, because runFrame clears it.
				int held = tap ? 1 : seconds(words[2]);
				Engine.pressKey(key);
				frames(held);
				Engine.releaseKey(key);
				frames(tap ? 1 : 0);
				break;
			case "enter":
			case "exit":
			case "collide":
			case "part":
				// enter and exit send OnTrigger messages, and collide and part send OnCollision
				// messages; enter and collide start a contact, and exit and part end it. contact
				// returns false for a pair set by Physics.IgnoreCollision.
				bool trigger = words[0] == "enter" || words[0] == "exit";
				if (!Engine.contact(find(words[1]), find(words[2]), trigger, words[0] == "enter" || words[0] == "collide"))
				{
					shown = "ignored: " + words[1] + " " + words[2] + "\n";
				}
				break;
			case "velocity":
				(find(words[1]).rigidbody ?? throw new ArgumentException(words[1] + " has no rigidbody")).velocity = new Vector3(number(words[2]), number(words[3]), number(words[4]));
				break;
			case "show":
				// Names such as Level 1 contain a space, so the rest of the line is joined back
				// together.
				shown = show(find(string.Join(" ", words.Skip(1))));
				break;
			default:
				return usage;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
		{
			// An unknown object, an unknown key or a missing rigidbody returns its message with no
			// report; a missing word or a number that does not parse returns the usage text. Other
			// exceptions reach the caller.
			return e is ArgumentException ? e.Message + "\n" : usage;
		}
		return report(shown);
	}

	static void frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.runFrame();
		}
	}

	static float number(string word)
	{
		// InvariantCulture makes the dot the decimal sign whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static int seconds(string word)
	{
		return (int)Math.Round(number(word) * 60);
	}

	static GameObject find(string name)
	{
		// When names repeat, the first matching object in Engine.objects is used.
		return Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);
	}

	static string report(string shown)
	{
		StringBuilder text = new StringBuilder();
		foreach (string line in GUI.drawn.Concat(Engine.log))
		{
			text.AppendLine(line);
		}
		// The log is cleared after printing, so each logged line appears in one report only;
		// GUI.drawn is left untouched here.
		Engine.log.Clear();
		text.Append(shown);
		return text.Append(string.Format(CultureInfo.InvariantCulture, "[time {0:0.00} timeScale {1} volume {2}]\n", Time.time, Time.timeScale, AudioListener.volume)).ToString();
	}

	static string show(GameObject g)
	{
		StringBuilder text = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "{0}: active {1} position {2} rotation {3} scale {4}", g.name, g.active, g.transform.position, g.transform.eulerAngles, g.transform.localScale));
		Rigidbody body = g.rigidbody;
		if (body)
		{
			text.AppendFormat(CultureInfo.InvariantCulture, " velocity {0} angularVelocity {1} drag {2} angularDrag {3} centerOfMass {4}", body.velocity, body.angularVelocity, body.drag, body.angularDrag, body.centerOfMass);
		}
		Animation animation = g.animation;
		if (animation && animation.playing != null)
		{
			text.AppendFormat(CultureInfo.InvariantCulture, " clip {0} speed {1:0.00}", animation.playing, animation[animation.playing].speed);
		}
		AudioSource sound = g.GetComponent<AudioSource>();
		if (sound)
		{
			text.AppendFormat(CultureInfo.InvariantCulture, " sound playing {0} volume {1:0.00} pitch {2:0.00}", sound.isPlaying, sound.volume, sound.pitch);
		}
		Camera camera = g.GetComponent<Camera>();
		if (camera)
		{
			text.AppendFormat(CultureInfo.InvariantCulture, " background {0} fog {1} density {2}", camera.backgroundColor, RenderSettings.fogColor, RenderSettings.fogDensity);
		}
		if (g.guiText)
		{
			text.AppendFormat(" text colour {0}", g.guiText.material.color);
		}
		return text.AppendLine().ToString();
	}
}
