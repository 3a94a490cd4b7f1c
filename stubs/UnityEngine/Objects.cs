// Stand-in for the Unity engine, written from what this project calls: objects, components,
// messages, scenes and the frame loop, which the host (example/) drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString() => name;

		/// Copies a template into the scene with its components' fields; references to the template
		/// or its components point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var t = (GameObject) original;
			var c = new GameObject(t.name + "(Clone)") { tag = t.tag };
			c.transform.position = position;
			c.transform.rotation = rotation;
			foreach (var k in t.components)
				c.Add((Component) Activator.CreateInstance(k.GetType()));
			for (int i = 0; i < t.components.Count; i++)
				for (var type = t.components[i].GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(t.components[i]);
						f.SetValue(c.components[i], ReferenceEquals(v, t) ? c : v is Component k && k.gameObject == t ? c.components[t.components.IndexOf(k)] : v);
					}
			Engine.Awake(c);
			return c;
		}

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject) target).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public bool activeSelf = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		/// A new object enters the scene; the host takes a template out of Engine.objects.
		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() => (T) Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T) GetComponent(typeof(T));

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = 0)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}

		static IEnumerable<GameObject> Active => Engine.objects.Where(o => o.activeSelf);

		public static GameObject Find(string name) => Active.FirstOrDefault(o => o.name == name);

		public static GameObject FindWithTag(string tag) => Active.FirstOrDefault(o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;
	}

	/// The host's side: the scene's objects, the scenes by build index, the frame loop and what the
	/// engine printed.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static readonly List<string> log = new List<string>();
		public static bool quit;
		internal static int pending = -1;

		public static void Print(string line) => log.Add(line);

		internal static void Call(MonoBehaviour b, string method, object value)
		{
			foreach (var m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name == method)
					m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static void Each(string method)
		{
			foreach (var b in Behaviours())
				if (b.gameObject.activeSelf)
					Call(b, method, null);
		}

		internal static void Awake(GameObject o)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
			{
				b.awake = true;
				Call(b, "Awake", null);
			}
		}

		/// Removes every object not kept by DontDestroyOnLoad, builds the scene and wakes its objects.
		public static void Load(int index)
		{
			objects.RemoveAll(o => !o.kept);
			Physics.contacts.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Print("scene " + scenes[index].name);
			scenes[index].build();
			objects.ToList().ForEach(Awake);
		}

		/// One frame of 1/50 s: Start where due, a physics step, Update, LateUpdate and OnGUI, then
		/// the level load that was asked for.
		public static void Frame()
		{
			List<MonoBehaviour> due;
			while ((due = Behaviours().FindAll(b => !b.started)).Count > 0)
				foreach (var b in due)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			Physics.Step();
			Each("Update");
			Each("LateUpdate");
			GUI.drawn.Clear();
			Each("OnGUI");
			Time.realtimeSinceStartup += 0.02f;
			Input.Clear();
			GUI.click = null;
			if (pending >= 0)
			{
				int i = pending;
				pending = -1;
				Load(i);
			}
		}

		public static void DrawGizmos() => Each("OnDrawGizmos");

		/// A fresh engine, as at the start of a run.
		public static void Reset()
		{
			objects.Clear();
			scenes.Clear();
			log.Clear();
			quit = false;
			pending = -1;
			Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Cursor.lockState = CursorLockMode.None;
			PlayerPrefs.prefs = null;
		}
	}
}
