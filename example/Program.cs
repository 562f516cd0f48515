// Plays the Unity player's part: builds the levels, runs the frames, feeds the keys and the
// controller from standard input and prints what the camera sees after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Levels = Levels.All;
		Host.Load(0);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
				Show();
			else
				Console.WriteLine("Give FRAMES [KEY or BUTTON ...] [click X Y], e.g. 60 RightArrow O");
		}
		Host.Quit();
	}

	// FRAMES [NAME ...] [click X Y]: runs the frames holding the named keys and player 1's buttons,
	// and clicks at the screen point on the first of them.
	static bool Play(string[] words)
	{
		int frames;
		if (words.Length == 0 || !int.TryParse(words[0], out frames))
			return false;
		var keys = new List<KeyCode>();
		var buttons = new List<OuyaButton>();
		Vector3? click = null;
		for (int i = 1; i < words.Length; i++)
		{
			KeyCode key;
			OuyaButton button;
			float x, y;
			if (words[i] == "click" && i + 2 < words.Length && float.TryParse(words[i + 1], out x) && float.TryParse(words[i + 2], out y))
			{
				click = new Vector3(x, y, 0);
				i += 2;
			}
			else if (!char.IsLetter(words[i][0]))
				return false;
			else if (Enum.TryParse(words[i], out key))
				keys.Add(key);
			else if (Enum.TryParse(words[i], out button))
				buttons.Add(button);
			else
				return false;
		}
		Host.Keys.Clear();
		Host.Keys.UnionWith(keys);
		OuyaInput.Hold(OuyaPlayer.Player01, buttons.ToArray());
		for (int frame = 0; frame < frames; frame++)
		{
			if (frame == 0 && click.HasValue)
				Host.Click(click.Value.x, click.Value.y);
			Host.Frame();
		}
		return true;
	}

	static void Show()
	{
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		var camera = Camera.main;
		foreach (var seen in Host.Objects.Where(o => camera == null || InView(camera, o)))
		{
			var texts = Host.Labels.Where(label => label.drawer == seen)
				.Select(label => string.Format("label at ({0:0}, {1:0}): {2}", label.position.x, label.position.y, label.text)).ToList();
			var mesh = seen.GetComponent<TextMesh>();
			var gui = seen.GetComponent<GUIText>();
			texts.AddRange(new[] { mesh == null ? "" : mesh.text, gui == null ? "" : gui.text }.Where(text => text != ""));
			var at = seen.transform.position;
			Console.WriteLine("  {0} ({1:0.00}, {2:0.00}){3}", seen.name, at.x, at.y,
				string.Concat(texts.Select(text => " \"" + text.Replace("\n", " ") + "\"")));
		}
	}

	// Each object is drawn one unit across at its scale, and is seen while that touches the view.
	static bool InView(Camera camera, GameObject seen)
	{
		var at = seen.transform.position;
		var scale = seen.transform.localScale;
		var low = camera.ScreenToWorldPoint(new Vector3(0, 0, 0));
		var high = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		return at.x + Math.Abs(scale.x) / 2 >= low.x && at.x - Math.Abs(scale.x) / 2 <= high.x
			&& at.y + Math.Abs(scale.y) / 2 >= low.y && at.y - Math.Abs(scale.y) / 2 <= high.y;
	}
}
