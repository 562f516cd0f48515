// The rules under what the game does that no play test reaches, grouped by the part they belong to.
using UnityEngine;
using Xunit;

public class RuleTests : Game
{
	[Fact]
	public void SplashFadesBackInItsLastSecond()
	{
		Load(Splash);
		// The fade is nearly clear at frame 151 and nearly opaque by frame 181.
		Run(151);
		var fade = Find("Fade").GetComponent<SpriteRenderer>();
		Assert.True(fade.color.a < 0.01f);
		Run(30);
		Assert.True(fade.color.a > 0.99f);
	}

	[Fact]
	public void MenuIgnoresUpAndDownOnHowToPlay()
	{
		Load(MainMenu);
		Run(1);
		Run(1, KeyCode.DownArrow);
		Press(OuyaButton.O);
		// On the How to play page, Down and Up leave the selection at 1.
		Run(1, KeyCode.DownArrow);
		Run(1);
		Run(1, KeyCode.UpArrow);
		Assert.Equal(1, Find<SelectMenu>().Selected);
	}

	[Fact]
	public void PauseIgnoresJumpAndNudge()
	{
		Load(GamePlay);
		Run(2);
		var player = Find<PlayerScript>();
		Press(OuyaButton.Y);
		// While paused, O and Right neither set the vertical velocity to 25 nor change
		// speedOffset.
		Run(1, OuyaButton.O, KeyCode.RightArrow);
		Run(1, KeyCode.RightArrow);
		Assert.NotEqual(25, player.rigidbody2D.velocity.y);
		Assert.Equal(0, player.speedOffset);
	}

	[Fact]
	public void WallsKeepThePlayerUnderTheTopOfTheScreen()
	{
		Load(GamePlay);
		Run(2);
		Press(OuyaButton.O);
		// Over the 40 frames after a jump, the player's highest y must fall between 4 and 4.55.
		float highest = 0;
		for (int frame = 0; frame < 40; frame++)
		{
			Run(1);
			highest = System.Math.Max(highest, Find("Player").transform.position.y);
		}
		Assert.InRange(highest, 4, 4.55f);
	}

	[Fact]
	public void BoulderFallsThroughTheWallsAndBouncesOnce()
	{
		Load(GamePlay);
		Run(1);
		var prefab = Find<CreateRock>().Boulder;
		var high = ((GameObject)Object.Instantiate(prefab, new Vector3(CameraX + 3, 8, 0), Quaternion.identity)).transform;
		var boulder = ((GameObject)Object.Instantiate(prefab, new Vector3(-6, -1.5f, 0), Quaternion.identity)).GetComponent<BoulderScript>();
		// When the ground boulder's explode parameter turns nonzero, its vertical velocity is 5 to
		// 6 and its bounciness below 1, and the boulder placed at y 8 is below 5 thirty frames
		// later.
		while (boulder.GetComponent<Animator>().GetInteger("explode") == 0)
			Run(1);
		Assert.InRange(boulder.rigidbody2D.velocity.y, 5, 6);
		Assert.True(boulder.bounciness < 1);
		Run(30);
		Assert.True(high.position.y < 5);
	}
}
