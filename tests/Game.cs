// Runs the levels that the example builds, one test at a time (the scripts keep static state),
// with PlayerPrefs in a temporary file.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
	protected const int Splash = 0, UseOuya = 1, MainMenu = 2, GamePlay = 3;
	readonly string prefs = Path.GetTempFileName();

	protected Game()
	{
		PlayerPrefs.path = prefs;
		PlayerScript.score = 0;
		PlayerScript.paused = false;
		PlayerScript.timeyWimey = 1;
		Time.timeScale = 1;
		Host.Levels = Levels.All;
		Run(0);
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	protected static string Level { get { return Application.loadedLevelName; } }

	protected static void Load(int level)
	{
		Host.Load(level);
	}

	// Runs frames holding these keys and player 1's buttons.
	protected static void Run(int frames, params object[] held)
	{
		Host.Keys.Clear();
		Host.Keys.UnionWith(held.OfType<KeyCode>());
		OuyaInput.Hold(OuyaPlayer.Player01, held.OfType<OuyaButton>().ToArray());
		for (int frame = 0; frame < frames; frame++)
			Host.Frame();
	}

	protected static void Press(OuyaButton button)
	{
		Run(1, button);
		Run(1);
	}

	protected static GameObject Find(string name)
	{
		return Host.Objects.FirstOrDefault(o => o.name == name);
	}

	protected static T Find<T>() where T : Component
	{
		return Host.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	// The object is still there after one frame less than this, and gone one frame later.
	protected static void AssertGoesAfter(GameObject made, int frames)
	{
		Run(frames - 1);
		Assert.Contains(made, Host.Objects);
		Run(2);
		Assert.DoesNotContain(made, Host.Objects);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}

	protected static float CameraX { get { return Camera.main.transform.position.x; } }

	// Runs frames until a new object whose name starts so appears, and gives it with the frames it took.
	protected static (GameObject made, int frames) Await(string name, params object[] held)
	{
		var before = Host.Objects.ToList();
		for (int frames = 1; frames <= 600; frames++)
		{
			Run(1, held);
			var made = Host.Objects.FirstOrDefault(o => o.name.StartsWith(name) && !before.Contains(o));
			if (made != null)
				return (made, frames);
		}
		throw new Exception("no " + name + " in 10 s");
	}

	// A copy of the game's small rock just ahead of the player.
	protected static void PutRockAhead()
	{
		UnityEngine.Object.Instantiate(Find<CreateRock>().Rock1, Find("Player").transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
	}
}
