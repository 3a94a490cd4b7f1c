// Stand-in for the Unity engine, written from what this project calls: time, input set by the host
// for one frame, the GUI, scenes, stored ints, and output (log, sounds, renderer, animation) as
// printed lines or plain values.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float realtimeSinceStartup;

		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode { None, Escape }

	/// The host sets the mouse's X move, the mouse button held, pressed and released (-1 for none)
	/// and the key released; each lasts one frame.
	public static class Input
	{
		public static float mouseX;
		public static int held = -1, down = -1, up = -1;
		public static KeyCode keyUp;

		public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;

		public static bool GetMouseButton(int button) => held == button;

		public static bool GetMouseButtonDown(int button) => down == button;

		public static bool GetMouseButtonUp(int button) => up == button;

		public static bool GetKeyUp(KeyCode key) => keyUp == key;

		internal static void Clear()
		{
			mouseX = 0;
			held = down = up = -1;
			keyUp = KeyCode.None;
		}
	}

	public class GUISkin : Object { }

	/// Records what the last OnGUI drew; the button that the host clicked (by its style, or its text
	/// where it has none) returns true once.
	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static string click;
		public static readonly List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image) => drawn.Add("texture " + image.name);

		public static void Label(Rect position, string text, string style) => drawn.Add("label " + style + ": " + text);

		public static bool Button(Rect position, string text, string style)
		{
			string name = style == "" ? text : style;
			drawn.Add("button " + name);
			if (name != click)
				return false;
			click = null;
			return true;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		/// Takes effect at the end of the frame.
		public static void LoadLevel(int index) => Engine.pending = index;

		public static void Quit() => Engine.quit = true;
	}

	/// Ints kept in a plain text file in the working folder, one key=value a line.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		internal static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message.ToString());
	}

	public class AudioClip : Object { }

	public class Material : Object { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Engine.Print("sound " + clip.name);
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public enum WrapMode { Default, Loop }

	public class Animation : Component
	{
		public string clip;
		public WrapMode wrapMode;
		public bool isPlaying;

		public void Play() => isPlaying = true;

		public void Play(string animation)
		{
			clip = animation;
			isPlaying = true;
		}
	}

	public class Projector : Component
	{
		public int ignoreLayers;
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawIcon(Vector3 center, string name) => Engine.Print("gizmo icon " + name + " at " + center);

		public static void DrawLine(Vector3 from, Vector3 to) => Engine.Print("gizmo line " + from + " to " + to + " " + color);

		public static void DrawSphere(Vector3 center, float radius) => Engine.Print("gizmo sphere " + center + " radius " + radius + " " + color);
	}
}
