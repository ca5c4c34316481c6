// Stand-in for the Unity engine's player loop (UnityEngine.dll is not served by any package): not the
// engine, a plain loop that the host drives. It loads the scenes the host registers, runs one frame of
// 1/60 s at a time in Unity's order, calls the scripts' messages by name and resumes their coroutines,
// delivers the contacts the host reports, and keeps what the host prints (sounds, addresses, prints).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const double step = 1.0 / 60;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> log = new List<string>();
		internal static bool loading;
		internal static string pendingLevel;
		static int frameCount;
		static readonly List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double wakeTime;
		}

		// a fresh engine: no scene, time 0, nothing held, pressed or ignored
		public static void reset()
		{
			objects.Clear();
			log.Clear();
			touching.Clear();
			pendingLevel = null;
			Time.reset();
			Input.held.Clear();
			Input.down.Clear();
			GUI.reset();
			Physics.ignored.Clear();
			AudioListener.volume = 1;
			RenderSettings.ambientLight = RenderSettings.fogColor = new Color();
			RenderSettings.fogDensity = 0;
		}

		public static void runFrame()
		{
			if (pendingLevel != null)
			{
				load();
			}
			frameCount++;
			Time.advance();
			each(null);
			if (Time.timeScale > 0)
			{
				each("FixedUpdate");
				foreach (Rigidbody body in objects.Where(g => g.active).Select(g => g.rigidbody).Where(r => r).ToList())
				{
					body.step(Time.deltaTime);
				}
				foreach ((Collider a, Collider b) in touching.ToList())
				{
					a.gameObject.send("OnCollisionStay", b);
					b.gameObject.send("OnCollisionStay", a);
				}
			}
			each("Update");
			foreach (Routine r in objects.Where(g => g.active).SelectMany(g => g.behaviours()).SelectMany(b => b.routines).ToList())
			{
				if (r.owner.routines.Contains(r) && r.frame < frameCount && Time.now + 1e-9 >= r.wakeTime)
				{
					resume(r);
				}
			}
			each("LateUpdate");
			GUI.begin();
			each("OnGUI");
			GUI.click = null;
			GUI.scroll = 0;
			Input.down.Clear();
		}

		// drops the loaded objects, builds the scene, then Awake and OnEnable for what is active
		static void load()
		{
			Action build = scenes[pendingLevel];
			pendingLevel = null;
			objects.Clear();
			touching.Clear();
			Physics.ignored.Clear();
			loading = true;
			build();
			loading = false;
			Time.levelLoadTime = Time.now;
			foreach (GameObject g in objects.ToList())
			{
				foreach (MonoBehaviour b in g.behaviours())
				{
					if (g.active && !b.awoken)
					{
						enable(b);
					}
				}
			}
		}

		// Start once before a script's first update, then the message, for active objects only
		static void each(string methodName)
		{
			foreach (MonoBehaviour b in objects.SelectMany(g => g.behaviours()).ToList())
			{
				if (!b.gameObject.active)
				{
					continue;
				}
				if (!b.started)
				{
					b.started = true;
					call(b, "Start", null);
				}
				if (methodName != null && b.gameObject.active)
				{
					call(b, methodName, null);
				}
			}
		}

		// Awake the first time, then OnEnable
		internal static void enable(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				call(b, "Awake", null);
			}
			call(b, "OnEnable", null);
		}

		// the script's method of that name, public or not; one that returns IEnumerator runs as a coroutine
		internal static void call(MonoBehaviour b, string methodName, object value)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, methodName), out MethodInfo method))
			{
				method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				methods[(type, methodName)] = method;
			}
			if (method == null)
			{
				return;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { parameters[0].ParameterType.IsInstanceOfType(value) ? value : null };
			object result;
			try
			{
				result = method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine)
			{
				b.StartCoroutine(routine);
			}
		}

		internal static void resume(Routine r)
		{
			if (!r.body.MoveNext())
			{
				r.owner.routines.Remove(r);
				return;
			}
			r.frame = frameCount;
			r.wakeTime = r.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
		}

		// the host's report that two objects' colliders start or stop touching: false for an ignored pair
		public static bool contact(GameObject a, GameObject b, bool trigger, bool enter)
		{
			Collider ca = a.collider, cb = b.collider;
			if (Physics.isIgnored(ca, cb))
			{
				return false;
			}
			string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter" : "Exit");
			if (!trigger)
			{
				touching.RemoveAll(p => (p.Item1 == ca && p.Item2 == cb) || (p.Item1 == cb && p.Item2 == ca));
				if (enter)
				{
					touching.Add((ca, cb));
				}
			}
			a.send(message, cb);
			b.send(message, ca);
			return true;
		}

		public static void pressKey(KeyCode key)
		{
			Input.held.Add(key);
			Input.down.Add(key);
		}

		public static void releaseKey(KeyCode key)
		{
			Input.held.Remove(key);
		}
	}
}
