// Stand-in for the Unity engine, which is not rebuilt: the object model and the player loop
// (Awake, OnEnable, Start, Update, coroutines) as Unity runs them, so the scripts run under .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// This is only a null check; Unity's also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.transform ?? (target as GameObject).transform).root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable runs here; Unity runs them at once when the object is active.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public bool CompareTag(string value) { return tag == value; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Finds an active object by name, as Unity does.</summary>
		public static GameObject Find(string name)
		{
			// The name is compared whole; Unity reads a name containing '/' as a path.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Engine.Wake(this);
			else
				Engine.Sleep(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		/// <summary>
		/// This is always world right here; Unity's turns with the rotation.
		/// </summary>
		public Vector3 right { get { return Vector3.right; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, live, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Coroutine { owner = this, routine = routine });
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// This is a fixed frame step; Unity measures each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static int frameCount;
		public static float time { get { return (float)(frameCount * (double)deltaTime); } }
	}

	/// <summary>
	/// The player's part that Unity's native side plays: the scene's objects, the frame loop and
	/// the callbacks. The host calls Boot once, then Frame or Run.
	/// </summary>
	public static class Engine
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int frame;
			public float wakeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>A fresh start of the app: no objects, the clock at zero, prefs read again.</summary>
		public static void Boot()
		{
			foreach (GameObject o in objects)
				o.active = false;
			objects.Clear();
			coroutines.Clear();
			Time.frameCount = 0;
			Input.touches = new Touch[0];
			Input.EndFrame();
			PlayerPrefs.Reload();
			Application.hasQuit = false;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
				Frame();
		}

		public static void Frame()
		{
			List<MonoBehaviour> running = Behaviours(objects.Where(o => o.activeInHierarchy)).Where(b => b.enabled && b.live).ToList();
			foreach (MonoBehaviour b in running.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in running)
				Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (Time.frameCount > c.frame && Time.time + 0.0001f >= c.wakeAt)
					Step(c);
			}
			Input.EndFrame();
			Time.frameCount++;
		}

		internal static void Step(Coroutine c)
		{
			coroutines.Remove(c);
			bool more = false;
			Invoke(() => more = c.routine.MoveNext());
			if (!more)
				return;
			c.frame = Time.frameCount;
			c.wakeAt = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
			coroutines.Add(c);
		}

		/// <summary>Awake once, then OnEnable, for each behaviour that has just become active.</summary>
		internal static void Wake(GameObject o)
		{
			if (SceneManagement.SceneManager.loading || !o.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in Behaviours(new[] { o }).Where(b => !b.live).ToList())
			{
				if (!b.awake)
				{
					b.awake = true;
					Call(b, "Awake");
				}
				b.live = true;
				if (b.enabled)
					Call(b, "OnEnable");
			}
			foreach (Transform child in o.transform)
				Wake(child.gameObject);
		}

		internal static void Sleep(GameObject o)
		{
			// No OnDisable is called here, unlike Unity.
			foreach (MonoBehaviour b in Behaviours(new[] { o }))
				b.live = false;
			foreach (Transform child in o.transform)
				Sleep(child.gameObject);
		}

		static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> from)
		{
			return from.SelectMany(o => o.components).OfType<MonoBehaviour>();
		}

		/// <summary>Runs a callback; an exception is printed and the frame goes on, as in Unity.</summary>
		internal static void Call(Object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
				Invoke(() => m.Invoke(target, null));
		}

		internal static void Invoke(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}
}
