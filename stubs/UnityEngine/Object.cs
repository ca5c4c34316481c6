// Stand-in for the Unity engine's object model (UnityEngine.dll is not served by any package):
// Object, GameObject, Component, MonoBehaviour and Transform, with Unity 3's rules: each object has
// its own active flag, SetActiveRecursively sets it down the hierarchy, messages are found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			// True for any non-null reference in this stub, while Unity's conversion also gives
			// false for a destroyed object.
			return !ReferenceEquals(o, null);
		}

		/// <summary>
		/// Plain reference equality here, while Unity also treats a destroyed object as equal to
		/// null.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !ReferenceEquals(a, b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.Where(g => g.active).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			addComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)addComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			return addComponent(typeof(GameObject).Assembly.GetType(className));
		}

		Component addComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour b && isActive && !Engine.loading)
			{
				Engine.enable(b);
			}
			return c;
		}

		internal IEnumerable<MonoBehaviour> behaviours()
		{
			return components.OfType<MonoBehaviour>().ToList();
		}

		// this object and every object below it
		internal List<GameObject> tree()
		{
			List<GameObject> all = new List<GameObject> { this };
			foreach (Transform child in transform.children.ToList())
			{
				all.AddRange(child.gameObject.tree());
			}
			return all;
		}

		public bool active
		{
			get { return isActive; }
			set
			{
				if (isActive == value)
				{
					return;
				}
				isActive = value;
				foreach (MonoBehaviour b in behaviours())
				{
					if (value && !Engine.loading)
					{
						Engine.enable(b);
					}
					else if (!value && b.awoken)
					{
						Engine.call(b, "OnDisable", null);
						b.routines.Clear();
					}
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in tree())
			{
				g.active = state;
			}
		}

		/// <summary>
		/// options is ignored, so a missing receiver passes silently, while Unity logs an error
		/// under RequireReceiver.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			send(methodName, null);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach (GameObject g in tree())
			{
				g.send(methodName, null);
			}
		}

		// only active objects receive messages
		internal void send(string methodName, object value)
		{
			if (!isActive)
			{
				return;
			}
			foreach (MonoBehaviour b in behaviours())
			{
				Engine.call(b, methodName, value);
			}
		}

		public static GameObject FindWithTag(string tag)
		{
			// An undefined tag gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault(g => g.active && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

		// runs up to the routine's first yield now, the rest in the frames that follow
		public void StartCoroutine(IEnumerator routine)
		{
			// Returns nothing, while Unity's StartCoroutine hands back a Coroutine.
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			routines.Add(r);
			Engine.resume(r);
		}

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		public static void print(object message)
		{
			// Adds to the host's log, while Unity writes the message through Debug.Log to its
			// console.
			Engine.log.Add("print: " + message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// keeps the local position: the host builds its scenes in local terms
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
			set { localPosition = parent ? Quaternion.inverse(parent.rotation) * (value - parent.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.inverse(parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		// along the object's own axes
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}
	}
}
