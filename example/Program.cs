// The start: does Unity's part for the game's scripts on the engine stand-in (stubs/): builds the scenes, runs the
// frames and gives the input that the commands on stdin ask for (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// With no argument, play starts in the "Vehicle Selection" scene and reads commands from
	/// standard input.
	/// </summary>
	public static void Main(string[] args) => Play(args.Length > 0 ? args[0] : "Vehicle Selection", Console.In);

	public static void Play(string scene, TextReader input)
	{
		// Clearing prefs first means each play starts with none saved.
		PlayerPrefs.all.Clear();
		Scenes.Register();
		Load(scene);
		for (string line; (line = input.ReadLine()) != null;)
		{
			try
			{
				// A failing command only prints "? line: message"; the loop goes on with the next
				// line.
				Do(line.Trim());
			}
			catch (Exception e)
			{
				Console.WriteLine("? " + line + ": " + e.Message);
			}
		}
	}

	// Any object of the scene by name, active or not.
	public static GameObject Find(string name) => Engine.objects.First(g => g.name == name);

	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.LoadPending();
		Engine.Frame();
	}

	static void Do(string line)
	{
		var words = line.Split(' ');
		switch (words[0])
		{
			case "load":
				// Substring(5) drops "load " and keeps scene names with spaces whole.
				Load(line.Substring(5));
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "frames":
				// "frames 3" runs three frames; zero or a negative count runs none.
				for (int i = int.Parse(words[1]); i > 0; i--)
				{
					Engine.Frame();
				}
				break;
			case "click":
				var at = Find(words[1]).transform.position;
				// The press frame runs first; OnClick goes to the collider hit by a ray along +z
				// from far in front of the object, after the release is set and before the release
				// frame.
				Input.mousePosition = new Vector3(at.x, at.y, 0);
				Input.buttonDown = true;
				Engine.Frame();
				Input.buttonUp = true;
				if (Physics.Raycast(new Ray(new Vector3(at.x, at.y, -1e4f), Vector3.forward), out var hit))
				{
					hit.collider.gameObject.SendMessage("OnClick");
				}
				Engine.Frame();
				break;
			case "touch":
				var finger = words.Length > 3 ? int.Parse(words[3]) : 0;
				var point = Find(words[1]).transform.position;
				// "touch Left Began 1" makes two stationary touches at Left, then gives the second
				// the Began phase.
				Input.touches = Enumerable.Repeat(new Touch { position = new Vector2(point.x, point.y), phase = TouchPhase.Stationary }, finger + 1).ToArray();
				Input.touches[finger].phase = Enum.Parse<TouchPhase>(words[2], true);
				Engine.Frame();
				break;
			case "send":
				Find(words[1]).SendMessage(words[2]);
				Engine.Frame();
				break;
			case "set":
				// Takes the first component with a public field of that name; invariant culture
				// parses "1.5" the same anywhere.
				var component = Find(words[1]).components.First(c => c.GetType().GetField(words[2]) != null);
				var field = component.GetType().GetField(words[2]);
				field.SetValue(component, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "show":
				foreach (var g in Engine.objects.Where(g => g.transform.parent == null))
				{
					Show(g.transform, 0);
				}
				foreach (var pref in PlayerPrefs.all)
				{
					Console.WriteLine("pref " + pref.Key + " " + pref.Value);
				}
				break;
			default:
				Console.WriteLine("? " + line);
				break;
		}
	}

	static void Show(Transform t, int depth)
	{
		// Two spaces of indent per depth; the TextMesh or Text text is added when present, nothing
		// otherwise.
		Console.WriteLine(new string(' ', 2 * depth) + t.name + (t.gameObject.activeSelf ? " on " : " off ") + t.position + " " + t.GetComponent<TextMesh>()?.text + t.GetComponent<Text>()?.text);
		for (int i = 0; i < t.childCount; i++)
		{
			Show(t.GetChild(i), depth + 1);
		}
	}
}
