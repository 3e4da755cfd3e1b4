// The start: does Unity's part. It builds the scenes the scripts load (Scenes.cs), runs the player loop
// of the stand-in and takes the touch screen's input as commands on standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Engine.Open calls builder with the level index, so this must be set before the first
		// scene command below.
		Engine.builder = Scenes.Build;
		Run("scene 0");
		string line;
		// Reading stops at end of input or once Application.Quit sets Engine.quit; a blank line is
		// skipped, and a command that Run rejects is echoed back.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			if (line.Trim() != "" && !Run(line.Trim()))
				Console.WriteLine("not understood: " + line);
	}

	static float? Number(string s)
	{
		float f;
		// Invariant culture, so "0.5" reads the same in any locale; anything that is not a number
		// gives null.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : (float?)null;
	}

	static bool Run(string line)
	{
		string[] w = line.Split(' ');
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "touch":
				return Touch(w, rest);
			case "type":
				Engine.Type(rest);
				return true;
			case "hit":
				GameObject ball = GameObject.Find("ball"), other = GameObject.Find(rest);
				if (ball == null || other == null || other.collider == null)
					return false;
				if (!Engine.Hit(ball.collider, other.collider))
					Console.WriteLine("no contact");
				return true;
			case "wait":
				if (Number(rest) == null)
					return false;
				Engine.Run(Number(rest).Value);
				return true;
			case "enable":
			case "disable":
				// The last word is the type name and the words between it and the command are the
				// object name, so "disable menu Esc" finds the Esc on menu. Fewer than three words
				// match nothing.
				var behaviour = UnityEngine.Object.FindObjectsOfType(typeof(Behaviour)).Cast<Behaviour>()
					.FirstOrDefault(b => w.Length > 2 && b.GetType().Name == w[w.Length - 1] && b.name == rest.Substring(0, rest.Length - w[w.Length - 1].Length).Trim());
				if (behaviour == null)
					return false;
				behaviour.enabled = w[0] == "enable";
				return true;
			case "scene":
				if (Number(rest) == null)
					return false;
				// The cast truncates, so "scene 2.7" opens 2; the frame after it fills GUI.drawn,
				// which touch NAME needs.
				Engine.Open((int)Number(rest).Value);
				Engine.Frame();
				return true;
			case "screen":
				Show();
				return true;
		}
		return false;
	}

	/// <summary>touch X Y [S] or touch NAME [S]</summary>
	static bool Touch(string[] w, string rest)
	{
		float? seconds = Engine.frame;
		Vector2? point = null;
		if (w.Length > 2 && Number(w[1]) != null && Number(w[2]) != null)
		{
			point = new Vector2(Number(w[1]).Value, Number(w[2]).Value);
			if (w.Length > 3)
				seconds = Number(w[3]);
		}
		else
		{
			// The whole rest is tried as a name first; failing that, its last word is the
			// duration, so "touch PressButton 1" holds PressButton for one second.
			point = Scenes.Point(rest);
			if (point == null && w.Length > 2)
			{
				point = Scenes.Point(rest.Substring(0, rest.LastIndexOf(' ')));
				seconds = Number(w[w.Length - 1]);
			}
		}
		if (point == null || seconds == null)
			return false;
		Engine.Touch(point.Value.x, point.Value.y, seconds.Value);
		return true;
	}

	static string Text(Rect r)
	{
		return string.Format("({0:F0}, {1:F0}, {2:F0}, {3:F0})", r.x, r.y, r.width, r.height);
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		foreach (var d in GUI.drawn)
			Console.WriteLine("control " + d.Key + " " + Text(d.Value));
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
		{
			Rect r = t.GetScreenRect();
			if (t.enabled)
				Console.WriteLine("texture " + t.texture.name + " " + Text(new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height)));
		}
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (t.enabled)
				Console.WriteLine("text " + t.text);
		foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
			if (r.enabled)
				Console.WriteLine("object " + (r.transform.parent == null ? "" : r.transform.parent.name + "/") + r.name + " " + r.transform.position);
	}
}
