// The start: registers the scenes and prefabs, loads GameStart and plays typed commands, one a
// line, until quit, the end of input or Application.Quit().
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Boot();
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Do(line));
	}

	/// <summary>Loads GameStart and plays its first frame, as the player would before any input.</summary>
	public static void Boot()
	{
		Scenes.Register();
		Player.Load("GameStart");
		Player.Frame();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		try
		{
			switch (w[0])
			{
				case "click":
				case "hold":
					GameObject go = GameObject.Find(w[1]);
					tk2dButton button = go ? go.GetComponent<tk2dButton>() : null;
					if (!button || !Player.OnScreen(go)) return "no button " + w[1] + " on screen\n";
					if (w[0] == "hold")
					{
						Player.Hold(button, Number(w[2]), Number(w[3]));
						Player.Frame();
						return "";
					}
					button.Down(0);
					Player.Frame();
					button.Up();
					break;
				case "touch": Player.Touch(Number(w[1]), Number(w[2])); break;
				case "lift": Player.Lift(); break;
				case "key": Player.Key(Enum.Parse<KeyCode>(w[1])); break;
				case "wait": Player.Run(Number(w[1])); return "";
				case "look": Player.Frame(); return Look();
				default: return "unknown command: " + line + "\n";
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			return "can't do: " + line + "\n";
		}
		Player.Frame();
		return "";
	}

	/// <summary>The scene, then each on-screen object that has a button, a sprite or a text.</summary>
	public static string Look()
	{
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (GameObject go in Player.objects.Where(Player.OnScreen).ToList())
		{
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
			EasyFontTextMesh label = go.GetComponent<EasyFontTextMesh>();
			if (!go.GetComponent<tk2dButton>() && !sprite && !text && !label) continue;
			s.Append(go.name);
			if (go.GetComponent<tk2dButton>()) s.Append(" button");
			if (sprite) s.Append(" sprite " + sprite.spriteName);
			if (text) s.Append(" text \"" + text.shownText + "\"");
			if (label) s.Append(" text \"" + label.Text + "\"");
			Color c = sprite ? sprite.color : Color.white;
			if (c.r != 1 || c.g != 1 || c.b != 1 || c.a != 1)
				s.Append(" color " + string.Join(",", new[] { c.r, c.g, c.b, c.a }.Select(f => f.ToString("0.##", CultureInfo.InvariantCulture))));
			s.Append("\n");
		}
		return s.ToString();
	}
}
