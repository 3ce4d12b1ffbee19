// The start: plays the engine's part, loads "Main Menu" and runs the game from one typed command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	const float frame = 0.02f;
	static HashSet<Text> shown = new HashSet<Text>();

	static Text[] Texts() => UnityEngine.Object.FindObjectsOfType(typeof(Text)).Cast<Text>().ToArray();

	// One frame, then the screen's part: each label that has come into view with some text is printed.
	static void Frame()
	{
		Host.Step(frame);
		var now = Texts().Where(t => t.text != "").ToArray();
		foreach (var t in now.Where(t => !shown.Contains(t))) Console.WriteLine("shown: " + t.name + ": " + t.text);
		shown = new HashSet<Text>(now);
	}

	static void Main()
	{
		Scenes.Register();
		Host.Reset();
		SceneManager.LoadScene("Main Menu");
		Frame();
		string line;
		while (!Host.quit_asked && (line = Console.ReadLine()) != null)
		{
			var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			float number(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
			switch (a[0])
			{
				case "click": Click(a[1]); break;
				case "key":
					if (a[2] == "down") Host.KeyDown(Enum.Parse<KeyCode>(a[1]));
					else Host.KeyUp(Enum.Parse<KeyCode>(a[1]));
					break;
				case "axis": Host.SetAxis(a[1], number(2)); break;
				case "touch":
					Host.AddTouch(new Touch { position = new Vector2(number(1), number(2)), phase = Enum.Parse<TouchPhase>(a[3]),
						fingerId = a.Length > 4 ? int.Parse(a[4]) : 0, tapCount = a.Length > 5 ? int.Parse(a[5]) : 1 });
					break;
				case "tilt": Host.SetAcceleration(new Vector3(number(1), 0, 0)); break;
				case "wait":
					for (int i = (int)Math.Round(number(1) / frame); i > 1 && !Host.quit_asked; i--) Frame();
					break;
				case "show":
					foreach (Text t in Texts()) Console.WriteLine(t.name + ": " + t.text);
					break;
				case "quit": return;
				default: Console.WriteLine("unknown command: " + a[0]); continue;
			}
			Frame();
		}
	}

	// A button press: calls the public method on the active component of that type.
	static void Click(string target)
	{
		string[] parts = target.Split('.');
		var type = Array.Find(typeof(GamePlay).Assembly.GetTypes(), t => t.Name == parts[0]);
		var component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
		var method = type?.GetMethod(parts[1]);
		if (component == null || method == null) { Console.WriteLine("no active " + target); return; }
		method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { new BaseEventData() });
	}
}
