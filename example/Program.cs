// The start: plays the engine's part. Loads "Menus", then reads commands, one a line, running one frame
// after each; whatever the game prints is shown.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Fixed step of one sixtieth of a second; every frame gets this delta, and Frames turns a
	/// number of seconds into a count of these steps.
	/// </summary>
	const float FRAME = 1f / 60;
	static readonly Stopwatch clock = Stopwatch.StartNew();
	/// <summary>
	/// The clock time, in seconds, before which the next frame may not start; only Frame moves it.
	/// </summary>
	static double due;

	public static void Main()
	{
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene("Menus");
		// One frame runs before the first command is read, so the loaded scene is already running.
		Frame();
		string line;
		// ReadLine gives null at the end of input, which ends the loop the same way quit does.
		while ((line = System.Console.ReadLine()) != null)
		{
			// Dropping empty entries lets several spaces act as one and turns a blank line into
			// zero words, which is skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			try
			{
				Run(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				System.Console.WriteLine("Usage: click OBJECT METHOD | key KEYCODE SECONDS | drag DX DY | wait SECONDS | show OBJECT | quit");
			}
			// A frame runs after every command, even an unknown or failed one.
			Frame();
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
		case "click":
			GameObject target = Find(words[1]);
			// Find has already printed a line for a missing object, so only the inactive case is
			// reported here, and nothing is sent to an inactive object.
			if (target != null && !target.activeInHierarchy)
				System.Console.WriteLine(words[1] + " is inactive");
			else if (target != null)
				target.SendMessage(words[2]);
			break;
		case "key":
			KeyCode key;
			// The match ignores case, so "uparrow" also works.
			if (!Enum.TryParse(words[1], true, out key))
			{
				System.Console.WriteLine("Unknown key " + words[1] + " (UpArrow, DownArrow, LeftArrow, RightArrow)");
				break;
			}
			// The key stays down for the whole duration and is then released; "key UpArrow 0.5"
			// holds it for 30 frames.
			Input.Hold(key, true);
			Frames(Number(words[2]));
			Input.Hold(key, false);
			break;
		case "drag":
			GameObject drag = Find("drag");
			if (drag != null)
				drag.GetComponent<DragRecognizer>().Feed(new Vector2(Number(words[1]), Number(words[2])));
			break;
		case "wait":
			Frames(Number(words[1]));
			break;
		case "show":
			GameObject go = Find(words[1]);
			if (go != null)
				System.Console.WriteLine(Describe(go));
			break;
		default:
			System.Console.WriteLine("Unknown command " + words[0]);
			break;
		}
	}

	static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same on any machine; "0,5" throws
		// FormatException.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		GameObject go = Engine.Lookup(name);
		if (go == null)
			System.Console.WriteLine("No object named " + name + " in " + Application.loadedLevelName);
		return go;
	}

	/// <summary>What a player could see of an object.</summary>
	static string Describe(GameObject go)
	{
		// Three states: active in the hierarchy, active itself but under an inactive parent, or
		// inactive itself.
		string text = go.name + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "active, under an inactive parent" : "inactive")
			+ ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles;
		TextMesh mesh = go.GetComponentInChildren<TextMesh>();
		if (mesh != null)
			text += ", text \"" + mesh.text.Replace("\n", "\\n") + "\"";
		if (go.GetComponent<tk2dSprite>() != null)
			text += ", sprite " + go.GetComponent<tk2dSprite>().spriteId;
		if (go.collider != null)
			text += ", collider " + (go.collider.enabled ? "on" : "off");
		if (go.renderer != null && go.renderer.material.mainTexture != null)
			text += ", texture " + go.renderer.material.mainTexture.name;
		return text;
	}

	static void Frames(float seconds)
	{
		// The count is rounded: 0.5 s gives 30 frames, 0.01 s gives 1, and 0.005 s or any negative
		// time gives none.
		for (int i = (int)Math.Round(seconds / FRAME); i > 0; i--)
			Frame();
	}

	/// <summary>Runs one frame, never ahead of the clock, since the Timer measures wall time.</summary>
	static void Frame()
	{
		// The next due time is one frame later, but never earlier than now, so after a slow
		// stretch frames don't rush to catch up; with due at 1.0 and the clock at 1.5, due becomes
		// 1.5 and there is no sleep.
		due = Math.Max(due + FRAME, clock.Elapsed.TotalSeconds);
		double ahead = due - clock.Elapsed.TotalSeconds;
		// Sleeping out the rest of the step keeps the rate at no more than 60 frames a second.
		if (ahead > 0)
			Thread.Sleep(TimeSpan.FromSeconds(ahead));
		Engine.Frame(FRAME);
	}
}
