// The game's levels in build order, each built as its scene would be: the objects, their tags,
// layers and scripts, and the values set in the editor. The art is left out.
using System;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// The index here is the level number: Host.Load(0) builds Splash first, and
	/// Application.LoadLevel by name searches this array, so reordering entries changes what each
	/// number loads.
	/// </summary>
	public static readonly (string Name, Action Build)[] All =
	{
		("Splash", Splash), ("UseOuya", UseOuya), ("MainMenu", MainMenu), ("GamePlay", GamePlay),
	};

	/// <summary>
	/// The GameObject constructor adds the object to the scene list at once, so it gets Start and
	/// Update calls unless Host.Prefab takes it out.
	/// </summary>
	static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// Camera.main returns the first live object tagged MainCamera, so each level makes its single
	/// camera through here.
	/// </summary>
	static Camera MainCamera(float x)
	{
		return Make("Main Camera", x, 0, "MainCamera").AddComponent<Camera>();
	}

	static GameObject Text(string name, float x, float y)
	{
		var text = Make(name, x, y);
		text.AddComponent<TextMesh>();
		text.AddComponent<Renderer>();
		return text;
	}

	// A box of this width and tag, kept out of the scene for Instantiate to copy.
	static GameObject Prefab(string name, string tag, float width)
	{
		// The collider keeps its 1 by 1 size, so the box is as wide as the scale: the 45-wide lava
		// reaches 22.5 each side.
		var prefab = Host.Prefab(Make(name, 0, 0, tag));
		prefab.transform.localScale = new Vector3(width, 1, 1);
		prefab.AddComponent<BoxCollider2D>();
		return prefab;
	}

	static void Music()
	{
		var music = Make("Music", 0, 0);
		// Play sets the time to 0, and Host.Frame adds 1/60 s to it each frame while it plays.
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<AudioScript>();
	}

	static void Splash()
	{
		MainCamera(0);
		var splash = Make("Splash", 0, 0);
		splash.AddComponent<AudioSource>();
		var script = splash.AddComponent<SplashScript>();
		script.fadeObject = Make("Fade", 0, 0);
		script.fadeObject.AddComponent<SpriteRenderer>();
		script.BG = Make("BG", 0, 0);
	}

	static void UseOuya()
	{
		MainCamera(0);
		Make("Use the controller", 0, 0).AddComponent<ContinueScript>();
		Make("Input handler", 0, 0).AddComponent<InputHandlerPattern>();
	}

	static void MainMenu()
	{
		var camera = MainCamera(0);
		var start = Make("Start", 2, 1);
		// Centred at (2, 1) with the camera at (0, 0), the box spans x 0 to 4 and y 0.5 to 1.5;
		// the input 1 click 1176 648 maps to (0.225*8.89, 0.2*5) = (2, 1) and hits it.
		start.AddComponent<BoxCollider2D>().size = new Vector2(4, 1);
		start.AddComponent<StartBtn>();
		Make("Title", -3, 3.5f).AddComponent<OtoJumpScript>();
		Music();
		var menu = camera.gameObject.AddComponent<SelectMenu>();
		menu.pressUp = KeyCode.UpArrow;
		menu.pressDown = KeyCode.DownArrow;
		menu.mainCam = camera;
		menu.startBtn = start;
		menu.htp = Make("How to play", 6, -1);
		menu.credits = Make("Credits", 3, -3);
		menu.hat = Make("Hat", -8, 1);
		menu.thePos = Make("How to play text", 76, 3);
	}

	// The music comes first, so that on the way to the menu the player's reset of its time is the
	// frame's last word.
	static void GamePlay()
	{
		Music();
		// At x 7 the printed view spans about -1.9 to 15.9 across and -5 to 5 up, so the scores at
		// y 9.5 and 11.5, the restart screen and the pause panel start outside it.
		var camera = MainCamera(7);
		var walls = Make("Walls", 0, 0);
		walls.layer = LayerMask.NameToLayer("Walls");
		var setup = camera.gameObject.AddComponent<GameSetup>();
		setup.mainCam = camera;
		// All four are boxes on one object with no Rigidbody2D, so bodies are pushed out of them
		// and physics never moves them; each starts 1 by 1 at (0, 0).
		setup.topWall = walls.AddComponent<BoxCollider2D>();
		setup.rightWall = walls.AddComponent<BoxCollider2D>();
		setup.leftWall = walls.AddComponent<BoxCollider2D>();
		setup.bottomWall = walls.AddComponent<BoxCollider2D>();
		camera.gameObject.AddComponent<MoveCamera>();

		var spawner = camera.gameObject.AddComponent<CreateRock>();
		spawner.mainCam = camera;
		spawner.leftKey = KeyCode.LeftArrow;
		spawner.rightKey = KeyCode.RightArrow;
		spawner.Rock1 = Prefab("Rock", "danger", 1);
		spawner.Rock1.AddComponent<RockScript>();
		spawner.RockLarge = Prefab("Large rock", "ground", 10);
		spawner.RockLarge2 = Prefab("Large rock 2", "ground", 10);
		spawner.Lava = Prefab("Lava", "danger", 45);
		spawner.Lava.AddComponent<MoveLava>();
		spawner.Meteor = Prefab("Meteor", "danger", 1);
		var fire = Host.Prefab(Make("Fire", 0, 0));
		fire.AddComponent<SpriteRenderer>();
		fire.AddComponent<MoveFire>();
		spawner.Meteor.AddComponent<MeteorScript>().fire = fire;
		spawner.Boulder = Prefab("Boulder", "Untagged", 1);
		spawner.Boulder.layer = LayerMask.NameToLayer("Boulder");
		spawner.Boulder.AddComponent<Rigidbody2D>();
		spawner.Boulder.AddComponent<Animator>();
		spawner.Boulder.AddComponent<AudioSource>();
		spawner.Boulder.AddComponent<BoulderScript>().splash = Host.Prefab(Make("Lava splash", 0, 0));

		var ground = Make("Ground", 0, -3.5f, "ground");
		ground.transform.localScale = new Vector3(24, 1, 1);
		ground.AddComponent<BoxCollider2D>();
		// The bottom of the player's box, at y -3, meets the ground's top exactly, which is no
		// overlap; the first step sinks it about 0.0027 (9.81/3600), and PushOut lifts it back,
		// zeroes its fall and starts a contact.
		var player = Make("Player", 0, -2.5f, "player");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<AudioSource>();
		var sprite = Make("Player sprite", 0, -2.5f, "player_main");
		// Parenting keeps the world position, so the sprite sits at offset (0, 0) and follows the
		// player.
		sprite.transform.parent = player.transform;
		sprite.AddComponent<Animator>();
		sprite.AddComponent<AudioSource>();
		sprite.AddComponent<spriteScript>();
		Make("Restart screen", 7, 15, "restart");
		var script = player.AddComponent<PlayerScript>();
		script.leftKey = KeyCode.LeftArrow;
		script.rightKey = KeyCode.RightArrow;
		script.mainCam = camera;
		script.scoreText = Text("Score", 7, 4);
		script.finalScore = Text("Final score", 7, 11.5f);
		script.bestScore = Text("Best score", 7, 9.5f);
		Make("Background", 0, 0, "bg").AddComponent<MoveBG>().mainCam = camera;
		Make("Pause panel", -23, 0).AddComponent<pauseScript>();
		Make("Lava emitter", 0, 0).AddComponent<LavaEmitter>().lava = spawner.Lava;
		Make("D-pad hint", 7, -1).AddComponent<DpadScript>();
	}
}
