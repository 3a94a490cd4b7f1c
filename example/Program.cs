// The start: does the engine's and the player's part. It opens the first scene (or the one that
// the argument names, by name or index) and turns each typed command into input for the frames
// it runs, printing what the engine printed meanwhile.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		// With no argument the scene at build index 0 opens, and Flush then prints what loading it
		// logged.
		Open(args.Length > 0 ? args[0] : "0");
		Console.Write(Flush());
		// The loop ends when a script quits the application or standard input runs out.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			Console.Write(Command(line));
	}

	public static void Open(string scene)
	{
		// A scene name is matched first; text that names no scene must parse as a build index, or
		// int.Parse throws.
		int i = Engine.scenes.FindIndex(s => s.name == scene);
		Engine.Load(i >= 0 ? i : int.Parse(scene));
	}

	/// <summary>
	/// Seconds become 50 Hz frames, rounded: "0.3" gives 15 and "0" gives 0.
	/// </summary>
	static int Frames(string seconds) => (int) Math.Round(float.Parse(seconds) / 0.02f);

	static void Run(int frames, Action input)
	{
		// The input is set again before every frame because Engine.Frame clears it at the frame's
		// end.
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			input();
			Engine.Frame();
		}
	}

	public static string Command(string line)
	{
		// Only the first space splits, so the argument keeps any spaces of its own.
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click": Run(1, () => GUI.click = arg); break;
			case "mouse": Run(1, () => Input.mouseX = float.Parse(arg)); break;
			case "shoot":
				// The press frame also counts as held, and a zero-length shoot makes Run(-1),
				// which runs nothing, so "shoot 0" is a press frame then a release frame, while
				// "shoot 0.3" is 1 + 14 + 1 = 16 frames.
				Run(1, () => Input.down = Input.held = 0);
				Run(Frames(arg) - 1, () => Input.held = 0);
				Run(1, () => Input.up = 0);
				break;
			case "cancel": Run(1, () => Input.up = 1); break;
			case "escape": Run(1, () => Input.keyUp = KeyCode.Escape); break;
			case "wait": Run(Frames(arg), () => { }); break;
			case "look": Look(); break;
			case "gizmos": Engine.DrawGizmos(); break;
			default: Engine.Print("unknown command: " + line); break;
		}
		return Flush();
	}

	static void Look()
	{
		GUI.drawn.ForEach(Engine.Print);
		foreach (var o in Engine.objects.Where(o => o.activeSelf))
		{
			var r = o.GetComponent<Renderer>();
			if (r != null && r.enabled)
				Engine.Print(o.name + " shows " + r.material);
			var a = o.GetComponent<Animation>();
			if (a != null && a.isPlaying)
				Engine.Print(o.name + " plays " + a.clip + " " + a.wrapMode);
		}
		var ball = GameObject.FindWithTag("ball");
		if (ball != null)
			Engine.Print("ball at " + ball.transform.position + " speed " + ball.GetComponent<Rigidbody>().velocity.magnitude.ToString("0.00"));
	}

	/// <summary>
	/// Empties the log, so each command returns only what was printed since the previous one.
	/// </summary>
	static string Flush()
	{
		string s = string.Concat(Engine.log.Select(l => l + "\n"));
		Engine.log.Clear();
		return s;
	}
}
