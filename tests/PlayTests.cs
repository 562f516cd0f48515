// One test for each thing the game does, each through the levels as the example builds them.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
	[Fact]
	public void SplashPlaysTheJingleFadesAndGoesOn()
	{
		Load(Splash);
		var jingle = Find("Splash").GetComponent<AudioSource>();
		// Counting frames from the load, the jingle starts in frame 30 or 31, and five frames
		// later the fade sprite is nearly clear.
		Run(29);
		Assert.False(jingle.isPlaying);
		Run(2);
		Assert.True(jingle.isPlaying);
		Run(5);
		Assert.True(Find("Fade").GetComponent<SpriteRenderer>().color.a < 0.2f);
		// The controller screen loads between frames 211 and 220.
		Run(174);
		Assert.Equal("Splash", Level);
		Run(10);
		Assert.Equal("UseOuya", Level);
	}

	[Fact]
	public void ControllerScreenGoesToTheMenuOnO()
	{
		Load(UseOuya);
		// Two frames of U stay on this screen, while a single frame of O loads the menu.
		Run(2, OuyaButton.U);
		Assert.Equal("UseOuya", Level);
		Run(1, OuyaButton.O);
		Assert.Equal("MainMenu", Level);
	}

	[Fact]
	public void MenuMovesTheHatAndTheCamera()
	{
		Load(MainMenu);
		var menu = Find<SelectMenu>();
		// Up on entry 0 keeps the selection at 0, and each empty frame releases the key before the
		// next press.
		Run(1, KeyCode.UpArrow);
		Run(1);
		Assert.Equal(0, menu.Selected);
		Run(1, KeyCode.DownArrow);
		Run(30);
		Assert.Equal(1, menu.Selected);
		Assert.Equal(Find("How to play").transform.position.y, Find("Hat").transform.position.y, 0.01);
		Press(OuyaButton.O);
		Run(30);
		Assert.Equal(80, CameraX, 0.2);
		// Exactly one label is drawn, and it sits at the How to play text's screen point as seen
		// through the main camera.
		var label = Host.Labels.Single();
		var thePos = Camera.main.WorldToScreenPoint(Find("How to play text").transform.position);
		Assert.StartsWith("Use the D-PAD", label.text);
		Assert.Equal(thePos.x, label.position.x, 0.01);
		Assert.Equal(thePos.y, label.position.y, 0.01);
		Press(OuyaButton.U);
		Run(30);
		Assert.Equal(0, CameraX, 0.2);
		// After U, one Down moves from entry 1 to entry 2, whose page lies at camera x -80.
		Run(1, KeyCode.DownArrow);
		Press(OuyaButton.O);
		Run(30);
		Assert.Equal(-80, CameraX, 0.2);
		Press(OuyaButton.U);
		Run(1, KeyCode.UpArrow);
		Run(1);
		Run(1, KeyCode.UpArrow);
		Run(1);
		Assert.Equal(0, menu.Selected);
		// O on entry 0 loads the game in that same frame.
		Run(1, OuyaButton.O);
		Assert.Equal("GamePlay", Level);
	}

	[Fact]
	public void ClickOnStartPlays()
	{
		Load(MainMenu);
		Run(1);
		var start = Camera.main.WorldToScreenPoint(Find("Start").transform.position);
		// A click 300 pixels above Start does nothing, but a click on its screen point loads the
		// game.
		Host.Click(start.x, start.y + 300);
		Run(1);
		Assert.Equal("MainMenu", Level);
		Host.Click(start.x, start.y);
		Run(1);
		Assert.Equal("GamePlay", Level);
	}

	[Fact]
	public void PlayerRunsAndSpeedsUp()
	{
		Load(GamePlay);
		// Velocity is the speed factor times 30, so 0.5 × 30 = 15, and the camera sits 7 units
		// ahead of the player.
		Run(2);
		var player = Find<PlayerScript>();
		var body = player.rigidbody2D;
		Assert.Equal(15, body.velocity.x, 0.001);
		Assert.Equal(player.transform.position.x + 7, CameraX, 0.001);
		// Holding right adds 0.15 (0.65 × 30 = 19.5), holding left takes 0.2 off (0.3 × 30 = 9),
		// and releasing both returns it to 15.
		Run(20, KeyCode.RightArrow);
		Assert.Equal((0.5 + 0.15) * 30, body.velocity.x, 0.001);
		Run(20, KeyCode.LeftArrow);
		Assert.Equal((0.5 - 0.2) * 30, body.velocity.x, 0.001);
		Run(20);
		Assert.Equal(15, body.velocity.x, 0.001);
		// Frame 600 still has 0.5 and frame 602 has 0.55, so the first 0.05 step comes in frame
		// 601 or 602.
		Run(538);
		Assert.Equal(0.5, PlayerScript.currentSpeed, 0.001);
		Run(2);
		Assert.Equal(0.55, PlayerScript.currentSpeed, 0.001);
		Run(3600);
		Assert.Equal(0.8, PlayerScript.currentSpeed, 0.001);
	}

	[Fact]
	public void JumpOnlyFromTheGround()
	{
		Load(GamePlay);
		Run(2);
		var body = Find("Player").GetComponent<Rigidbody2D>();
		var sprite = Find("Player sprite").GetComponent<Animator>();
		Assert.Equal(1, sprite.GetInteger("touchingGround"));
		Run(1, OuyaButton.O);
		Assert.Equal(25, body.velocity.y);
		Run(1);
		Assert.Equal(0, sprite.GetInteger("touchingGround"));
		// A second O in the air does not set the vertical velocity back to 25.
		Run(1, OuyaButton.O);
		Assert.True(body.velocity.y < 25);
	}

	[Fact]
	public void BeatingTheBestIsKeptAndShown()
	{
		// The stored 5 is beaten by frame 39, and by then the new 6 is already saved to prefs.
		PlayerPrefs.SetInt("highscore", 5);
		Load(GamePlay);
		var sound = Find("Player sprite").GetComponent<AudioSource>();
		Run(32);
		Assert.Equal("5ft", Text("Score"));
		Assert.False(sound.isPlaying);
		Run(7);
		Assert.Equal("6ft\nNEW RECORD!", Text("Score"));
		Assert.Equal(6, PlayerPrefs.GetInt("highscore"));
		Run(30);
		Assert.True(sound.isPlaying && sound.time > 0.45f);
		PutRockAhead();
		Run(2);
		// The best read after the first death is the value that a second death, after U restarts,
		// must show.
		int best = PlayerPrefs.GetInt("highscore");
		Press(OuyaButton.U);
		Run(10);
		PutRockAhead();
		Run(2);
		Assert.Equal("Your best: " + best + "ft", Text("Best score"));
	}

	[Fact]
	public void DeathShowsTheScoreAndOffersRestartOrMenu()
	{
		Load(GamePlay);
		Run(60);
		PutRockAhead();
		Run(2);
		Assert.True(PlayerScript.dead);
		var score = PlayerScript.score;
		Run(30);
		Assert.Equal(score, PlayerScript.score);
		// The prefs file starts empty, so the first death counts as a new highscore.
		Assert.Equal("NEW HIGHSCORE: " + score + "ft", Text("Final score"));
		Press(OuyaButton.U);
		Assert.Equal("GamePlay", Level);
		Assert.False(PlayerScript.dead);
		Assert.True(PlayerScript.score < 2);
		Run(20);
		PutRockAhead();
		Run(2);
		Assert.Equal("Your score: " + PlayerScript.score + "ft", Text("Final score"));
		Assert.Equal("Your best: " + score + "ft", Text("Best score"));
		// Y goes to the menu, where the music has restarted and is below 0.1 s.
		Run(1, OuyaButton.Y);
		Assert.Equal("MainMenu", Level);
		Run(1);
		Assert.True(Find("Music").GetComponent<AudioSource>().time < 0.1f);
	}

	[Fact]
	public void PauseHoldsTheRun()
	{
		Load(GamePlay);
		Run(10);
		Press(OuyaButton.Y);
		Assert.Equal(0, Time.timeScale);
		var score = PlayerScript.score;
		// With the time scale at 0, sixty frames leave the score unchanged.
		Run(60);
		Assert.Equal(score, PlayerScript.score);
		Assert.Equal(CameraX, Find("Pause panel").transform.position.x, 0.01);
		Press(OuyaButton.U);
		Assert.Equal(1, Time.timeScale);
		Run(12);
		Assert.True(PlayerScript.score > score);
		PutRockAhead();
		Run(2);
		Run(1, OuyaButton.Y);
		Assert.False(PlayerScript.paused);
		Assert.Equal("MainMenu", Level);
	}

	[Fact]
	public void ObstaclesAppearAheadOfTheCamera()
	{
		Load(GamePlay);
		// Each spawn is measured from the camera in the frame it appears.
		var lava = Await("Lava(Clone)").made;
		Assert.Equal(CameraX + 30, lava.transform.position.x, 0.001);
		var rock = Await("Large rock").made;
		Assert.Equal(CameraX + 25, rock.transform.position.x, 0.001);
		var meteor = Await("Meteor(Clone)").made.transform.position;
		Assert.InRange(meteor.x - CameraX, -5, 30);
		var boulder = Await("Boulder(Clone)").made.transform.position;
		// The boulder is led by speed × 4, e.g. 22 ahead at speed 0.5.
		Assert.Equal(CameraX + 20 + PlayerScript.currentSpeed * 4, boulder.x, 0.001);
		var small = Await("Rock(Clone)").made;
		Assert.Equal(CameraX + 20, small.transform.position.x, 0.001);

		Load(GamePlay);
		Await("Large rock", KeyCode.RightArrow);
		// The first Await counts from the load, so only the gap to the next large rock is
		// compared.
		int sooner = Await("Large rock", KeyCode.RightArrow).frames;
		Load(GamePlay);
		Await("Large rock", KeyCode.LeftArrow);
		int later = Await("Large rock", KeyCode.LeftArrow).frames;
		Assert.True(later > 2 * sooner);
	}

	[Fact]
	public void SmallRockGoesAfterFiveSeconds()
	{
		Load(GamePlay);
		var rock = Await("Rock(Clone)").made;
		AssertGoesAfter(rock, 300);
	}

	[Fact]
	public void MeteorFallsAndItsFireFades()
	{
		Load(GamePlay);
		var meteor = Await("Meteor(Clone)").made.transform;
		var height = meteor.position.y;
		var fire = Await("Fire(Clone)").made;
		Assert.True(meteor.position.y < height);
		var sprite = fire.GetComponent<SpriteRenderer>();
		Run(5);
		Assert.Equal(0.5f, sprite.color.a, 0.01);
		AssertGoesAfter(fire, 56);
	}

	[Fact]
	public void BoulderRollsExplodesAndKills()
	{
		Load(GamePlay);
		Run(1);
		var prefab = Find<CreateRock>().Boulder;
		var onGround = (GameObject)Object.Instantiate(prefab, new Vector3(-6, -1.5f, 0), Quaternion.identity);
		var player = Find("Player").transform.position;
		var atPlayer = (GameObject)Object.Instantiate(prefab, player + new Vector3(4, 0.8f, 0), Quaternion.identity);
		Run(2);
		// The ground boulder rolls at -9, and the one beside the player kills within 12 frames.
		Assert.Equal(-9, onGround.GetComponent<Rigidbody2D>().velocity.x);
		Run(10);
		Assert.True(PlayerScript.dead);
		Assert.True(atPlayer.GetComponent<AudioSource>().isPlaying);
		while (onGround.GetComponent<Animator>().GetInteger("explode") == 0)
			Run(1);
		Assert.True(onGround.GetComponent<AudioSource>().isPlaying);
		AssertGoesAfter(onGround, 21);
	}

	[Fact]
	public void LavaWidensWithSpeedAndDrifts()
	{
		Load(GamePlay);
		var lava = Await("Lava(Clone)").made.transform;
		Run(1);
		// The x scale is speed × 90, e.g. 45 at speed 0.5.
		Assert.Equal(PlayerScript.currentSpeed * 90, lava.localScale.x, 0.001);
		var x = lava.position.x;
		Run(10);
		Assert.Equal(x - 1, lava.position.x, 0.01);
		Press(OuyaButton.Y);
		// Press has run its two frames before x is read, so the paused lava must not move at all.
		x = lava.position.x;
		Run(10);
		Assert.Equal(x, lava.position.x);
	}

	[Fact]
	public void LavaEmitterSpawnsFarBelowEveryThreeSeconds()
	{
		Load(GamePlay);
		System.Func<int> deep = () => Host.Objects.Count(o => o.name == "Lava(Clone)" && o.transform.position.y == -28);
		// Deep lava first appears in frame 180 or 181, and again 180 frames later.
		Run(179);
		Assert.Equal(0, deep());
		Run(2);
		Assert.Equal(1, deep());
		Run(180);
		Assert.Equal(2, deep());
	}

	[Fact]
	public void BackgroundFollowsTheCameraAndLoops()
	{
		Load(GamePlay);
		Run(10);
		var background = Find<MoveBG>();
		Assert.Equal(-1, background.offset, 0.001);
		Assert.Equal(CameraX - 0.9, background.transform.position.x, 0.001);
		// An offset just short of -300 is back at exactly 0 one frame later.
		background.offset = -299.95;
		Run(1);
		Assert.Equal(0, background.offset);
	}

	[Fact]
	public void DpadHintStaysOnlyOnTheFirstLaunch()
	{
		Load(GamePlay);
		Run(119);
		Assert.NotNull(Find("D-pad hint"));
		Run(2);
		Assert.Null(Find("D-pad hint"));
		// Loading again with the same prefs file, the hint is gone after one frame.
		Load(GamePlay);
		Run(1);
		Assert.Null(Find("D-pad hint"));
	}

	[Fact]
	public void MusicResumesAcrossLevelsAndRestartsAfterQuit()
	{
		Load(MainMenu);
		Run(150);
		Run(1, OuyaButton.O);
		Assert.Equal("GamePlay", Level);
		Run(1);
		// The music's time carries into the game level instead of restarting, and after Quit the
		// saved audioTime reads 0.
		Assert.Equal(2, Find("Music").GetComponent<AudioSource>().time, 0.05);
		Host.Quit();
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(0, PlayerPrefs.GetInt("audioTime"));
	}

	[Fact]
	public void TitleDriftsAndScoreTextWrites()
	{
		Load(MainMenu);
		Run(1);
		var title = Find("Title").transform;
		var x = title.position.x;
		Run(10);
		Assert.Equal(x + 0.5, title.position.x, 0.001);
		var text = new GameObject("Text").AddComponent<GUIText>();
		// A ScoreText added beside a GUIText writes Hello world into it within one frame.
		text.gameObject.AddComponent<ScoreText>();
		Run(1);
		Assert.Equal("Hello world", text.text);
	}
}
