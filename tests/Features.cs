/*
 * Drives the game's scenes end to end. Each test opens a level through Engine with Scenes.Build as
 * the builder, then acts on it with named touches, raw screen touches, ball-collider hits and
 * timed runs of the player loop. It then asserts on the loaded level, PlayerPrefs, Time.timeScale,
 * shown textures and which components are enabled. The Game constructor resets the static state
 * that tests share before each test: the console goes to a StringWriter so sounds can be checked
 * as text, PlayerPrefs are cleared, the time scale is set to 1 and the quit flag is cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds its scene through the start's scene builder and runs the player loop.</summary>
public class Game
{
	protected StringWriter output = new StringWriter();

	public Game()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.quit = false;
		Engine.builder = Scenes.Build;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static void Open(int level)
	{
		// One frame runs after opening so the scene's first update and GUI drawing happen before a
		// test touches controls by name.
		Engine.Open(level);
		Engine.Frame();
	}

	/// <summary>Touches an object, or a control drawn in the last frame, by name.</summary>
	protected static void Touch(string name, float seconds = Engine.frame)
	{
		Vector2 p = Scenes.Point(name).Value;
		Engine.Touch(p.x, p.y, seconds);
	}

	protected static bool Hit(string name) { return Engine.Hit(Find("ball").collider, Find(name).collider); }

	/// <summary>
	/// Each point is a hit followed by 3 seconds of play. That is longer than the break after a
	/// point, which Rules shows refuses a second hit 0.5 seconds later, so every call scores.
	/// Fifteen calls end a game.
	/// </summary>
	protected static void Points(string side, int count)
	{
		for (int i = 0; i < count; i++)
		{
			Hit(side);
			Engine.Run(3);
		}
	}

	/// <summary>
	/// The digit objects show a texture named after the digit. Per Rules, a digit that has not
	/// scored yet shows a texture named like its own object.
	/// </summary>
	protected static string Shown(string name) { return Find(name).guiTexture.texture.name; }
}

public class Features : Game
{
	[Theory]
	[InlineData("newGame", 7)]
	[InlineData("howtoplay", 6)]
	[InlineData("highscore", 4)]
	[InlineData("exit", 0)]
	public void MainMenuButtonsClickAndLoad(string button, int level)
	{
		Open(0);
		Touch(button);
		Assert.Contains("sound: menu", output.ToString());
		Assert.Equal(level, Application.loadedLevel);
		// Exit plays the sound but stays on level 0 and only raises the quit flag.
		Assert.Equal(button == "exit", Engine.quit);
	}

	[Fact]
	public void LevelMenuClicksAndEscBringsMainMenuBack()
	{
		Open(0);
		var menu = Find("menu");
		// The level submenu is switched on by flipping components directly rather than through a
		// button.
		menu.GetComponent<Mainmenu>().enabled = false;
		menu.GetComponent<Poziommenu>().enabled = true;
		menu.GetComponent<Esc>().enabled = true;
		Engine.Frame();
		Touch("master");
		Assert.Contains("sound: menu", output.ToString());
		Assert.Equal(0, Application.loadedLevel);
		Touch("esc");
		Assert.True(menu.GetComponent<Mainmenu>().enabled);
		Assert.False(menu.GetComponent<Poziommenu>().enabled);
		Assert.False(menu.GetComponent<Esc>().enabled);
	}

	[Theory]
	[InlineData("novice", 0.6f)]
	[InlineData("adept", 1f)]
	[InlineData("master", 1.3f)]
	public void DifficultyStoresTimeScaleAndLoads(string button, float timeScale)
	{
		Open(7);
		Touch(button);
		// The chosen difficulty is kept only as a stored time scale; level 5 is loaded in every
		// case.
		Assert.Equal(timeScale, PlayerPrefs.GetFloat("timeScale"));
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void LoadingOpensEitherCourt()
	{
		var levels = new HashSet<int>();
		// Twenty opens are expected to reach both courts, and the set must be exactly {1, 2}, so
		// level 5 itself is never the result.
		for (int i = 0; i < 20; i++)
		{
			Open(5);
			levels.Add(Application.loadedLevel);
		}
		Assert.Equal(new HashSet<int> { 1, 2 }, levels);
	}

	[Fact]
	public void LevelStartTakesTimeScaleAndServes()
	{
		PlayerPrefs.SetFloat("timeScale", 1.3f);
		Open(1);
		Assert.Equal(1.3f, Time.timeScale);
		// The ball waits for the serve as kinematic at (2, 3.3, -3), the player's serving point in
		// Rules.
		Assert.True(Find("ball").rigidbody.isKinematic);
		Assert.Equal(new Vector3(2, 3.3f, -3), Find("ball").transform.position);
		foreach (string name in new[] { "YouWin", "YouLose", "PressButton" })
			Assert.False(Find(name).guiTexture.enabled);
	}

	[Fact]
	public void JoysticksMoveAndJumpThePlayer()
	{
		Open(1);
		var riceball = Find("Riceball").transform;
		// This is a half-second press at raw screen coordinates rather than a named control.
		Engine.Touch(200, 605, 0.5f);
		Assert.InRange(riceball.position.x, 2.4f, 2.6f);
		Touch("RightJoystick");
		Engine.Run(0.2f);
		Assert.True(riceball.position.y > 0.5f);
		// After two more seconds the jump is over, and the height must be exactly 0, not merely
		// close.
		Engine.Run(2);
		Assert.Equal(0, riceball.position.y);
		riceball.GetComponent<NewMove>().OnEndGame();
		Assert.False(Find("LeftJoystick").GetComponent<Joystick>().enabled);
		Assert.False(Find("RightJoystick").GetComponent<Joystick>().enabled);
		Assert.False(riceball.GetComponent<NewMove>().enabled);
	}

	[Fact]
	public void OpponentChasesTheBallOnItsSideAndJumps()
	{
		Open(1);
		var opponent = Find("Riceball 1").transform;
		Engine.Run(2);
		Assert.InRange(opponent.position.x, -4.6f, -3.9f);
		Hit("BoiskoMy");
		// The loop stops as soon as the opponent leaves the ground, with 200 frames as an upper
		// bound.
		for (int i = 0; i < 200 && opponent.position.y < 0.3f; i++)
			Engine.Frame();
		Assert.InRange(opponent.position.x, -2.8f, -1.3f);
		Assert.True(opponent.position.y >= 0.3f);
		// The ball crosses the net while the opponent is in the air: it lands and eases back.
		Find("ball").transform.position = new Vector3(2, 3, -3);
		Engine.Run(3);
		Assert.Equal(0, opponent.position.y);
		Assert.InRange(opponent.position.x, -4.6f, -3.9f);
	}

	[Fact]
	public void PointForThePlayerChangesTheDigitsAndParksTheBall()
	{
		Open(1);
		Hit("BoiskoEnemy");
		Engine.Run(0.5f);
		Assert.Equal("1", Shown("player1Wynik"));
		Assert.Equal("0", Shown("player1WynikD"));
		// During the break the ball is parked at (50, 50, 50), away from every collider.
		Assert.Equal(new Vector3(50, 50, 50), Find("ball").transform.position);
	}

	[Fact]
	public void FifteenPointsWinOrLose()
	{
		Open(1);
		Points("BoiskoEnemy", 15);
		Assert.True(Find("YouWin").guiTexture.enabled);
		// A win freezes time at 0, so the time scale is reset by hand before the second game. The
		// constructor only runs once per test.
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayerPrefs.GetFloat("wynikKoncowy") > 0);
		Assert.True(Find("PressButton").GetComponent<TapScreen>().enabled);
		Time.timeScale = 1;
		Open(1);
		Points("BoiskoMy", 15);
		Assert.True(Find("YouLose").guiTexture.enabled);
		// A loss leaves the ball's score field at 0.
		Assert.Equal(0, Find("ball").GetComponent<BounceBall>().wynik);
	}

	[Theory]
	[InlineData("BoiskoEnemy", 3)]
	[InlineData("BoiskoMy", 0)]
	public void TapAfterTheGameGoesOn(string side, int level)
	{
		Open(1);
		Points(side, 15);
		Engine.Touch(640, 360, 0.1f);
		// After a win the tap goes to name entry (level 3); after a loss it goes to the main menu
		// (level 0).
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void PauseFreezesAndResumeCountsDown()
	{
		Open(1);
		var ball = Find("ball");
		Hit("Riceball");
		// The velocity is set after the hit so the test can check that resuming restores exactly
		// this value.
		ball.rigidbody.velocity = new Vector3(3, 1, 0);
		Touch("pause");
		Assert.True(Find("menu").GetComponent<MakeButtonGui>().enabled);
		Assert.True(ball.rigidbody.isKinematic);
		Assert.False(Find("Riceball").GetComponent<NewMove>().enabled);
		Assert.False(Find("LeftJoystick").guiTexture.enabled);
		Assert.False(Find("cien_bala").GetComponent<Cien>().enabled);
		Assert.False(Find("Riceball 1").animation.isPlaying);
		// An extra frame lets the pause menu draw its buttons, since Touch only finds controls
		// drawn in the last frame.
		Engine.Frame();
		Touch("play");
		// The countdown shows 2, 1 and 0 one second apart, then hides and resumes physics with the
		// saved velocity.
		Assert.Equal("2", Shown("odliczanie"));
		Engine.Run(1);
		Assert.Equal("1", Shown("odliczanie"));
		Engine.Run(1);
		Assert.Equal("0", Shown("odliczanie"));
		Engine.Run(1);
		Assert.False(Find("odliczanie").guiTexture.enabled);
		Assert.False(ball.rigidbody.isKinematic);
		Assert.Equal(new Vector3(3, 1, 0), ball.rigidbody.velocity);
		Assert.True(Find("Riceball").GetComponent<NewMove>().enabled);
		Assert.True(Find("Riceball 1").animation.isPlaying);
	}

	[Theory]
	[InlineData("newGame")]
	[InlineData("mainmenu")]
	[InlineData("exit")]
	public void PauseMenuButtons(string button)
	{
		Open(1);
		Touch("pause");
		Engine.Frame();
		Touch(button);
		if (button == "exit")
			Assert.True(Engine.quit);
		else
			Assert.Contains(Application.loadedLevel, button == "newGame" ? new[] { 1, 2 } : new[] { 0 });
	}

	[Theory]
	[InlineData("godlike")]
	[InlineData("esc")]
	public void PauseLevelMenuGoesBack(string button)
	{
		Open(1);
		Touch("pause");
		var menu = Find("menu");
		menu.GetComponent<MakeButtonGui>().enabled = false;
		Find("menuPoziom").GetComponent<GuiButtonPoziom>().enabled = true;
		menu.GetComponent<EscButton>().enabled = true;
		Engine.Frame();
		Touch(button);
		Assert.True(menu.GetComponent<MakeButtonGui>().enabled);
		Assert.False(Find("menuPoziom").GetComponent<GuiButtonPoziom>().enabled);
		Assert.False(menu.GetComponent<EscButton>().enabled);
	}

	[Fact]
	public void NameEntryStoresAndShowsTheTable()
	{
		PlayerPrefs.SetFloat("wynikKoncowy", 5000);
		Open(3);
		Assert.Equal("Your score is 5000", Find("rezultat").guiText.text);
		// With an empty table, a score of 5000 lands in slot 0. The next frame draws the table
		// with the new name.
		Engine.Type("Ann");
		Touch("continueStyle");
		Assert.Equal("Ann", PlayerPrefs.GetString("currentName"));
		Assert.Equal(5000, PlayerPrefs.GetFloat("currentWynik"));
		Assert.Equal("Ann", PlayerPrefs.GetString("highscore0name"));
		Assert.False(Find("rezultat").guiText.enabled);
		Assert.True(Find("highS").guiText.enabled);
		Engine.Frame();
		Assert.Contains(GUI.drawn, d => d.Key == "Ann");
	}

	[Fact]
	public void HighscoreTableIsSeededKeptAndLeftWithX()
	{
		Open(4);
		// Opening an empty table seeds ten rows of "-" and "0", giving 20 drawn labels.
		Assert.Equal(20, GUI.drawn.Count(d => d.Key == "-" || d.Key == "0"));
		Assert.Equal("-", PlayerPrefs.GetString("highscore9name"));
		PlayerPrefs.SetString("highscore2name", "Bob");
		// The edited name survives reopening, so an existing table is not reseeded.
		Open(4);
		Assert.Contains(GUI.drawn, d => d.Key == "Bob");
		Touch("esc");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HowToPlayGoesBackOnTouch()
	{
		Open(6);
		// Any touch, even a short one in a corner, goes back to the main menu.
		Engine.Touch(10, 10, 0.02f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData("novice", 1.1f)]
	[InlineData("adept", 0.7f)]
	[InlineData("master", 0.5f)]
	[InlineData("godlike", 0.3f)]
	public void Menu3DLevelsSetTheOpponent(string item, float smoothTime)
	{
		Open(2);
		Assert.False(Find("ball").renderer.enabled);
		Touch(item);
		var follow = Find("Riceball 1").GetComponent<SmoothFollow>();
		Assert.Equal(smoothTime, follow.smoothTime);
		Assert.True(Find("menu_w").animation.IsPlaying("uciekajaca"));
		Assert.Equal(item == "novice", Find("ball").renderer.enabled);
		Assert.Equal(item == "novice", Find("Riceball").GetComponent<NewMove>().enabled);
		// Only novice turns on the ball and player and sets the follow distance to 0.78; the other
		// items set 0.1.
		Assert.Equal(item == "novice" ? 0.78f : 0.1f, follow.distance);
	}

	[Fact]
	public void Menu3DOtherItemsAnimateOrQuit()
	{
		Open(2);
		Touch("difficulty");
		Assert.True(Find("menu_w").animation.IsPlaying("wchodzaca"));
		Touch("highscore");
		Assert.True(Find("Menu").animation.IsPlaying("default"));
		Touch("exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ShadowsFollowAndGrow()
	{
		Open(1);
		Find("ball").transform.position = new Vector3(0, 2, -2);
		Engine.Run(2);
		var shadow = Find("cien_bala").transform;
		Assert.Equal(0, shadow.position.x, 2);
		Assert.Equal(-2, shadow.position.z, 2);
		Assert.Equal(0, shadow.position.y);
		// At ball height 2 the ball's shadow sits on the ground directly below it with scale 0.5,
		// while cien_bulba has scale 0.4.
		Assert.Equal(0.5f, shadow.localScale.x, 4);
		Assert.Equal(0.4f, Find("cien_bulba").transform.localScale.x, 4);
	}

	[Fact]
	public void LightFollowsTheBall()
	{
		Open(1);
		var light = Find("light");
		// With faceForward on, the light also takes the ball's direction. The strings are compared
		// because ToString rounds to two decimals.
		light.GetComponent<FollowTransform>().faceForward = true;
		Find("ball").transform.position = new Vector3(1, 2, 3);
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(1, 2, 3), light.transform.position);
		Assert.Equal(Find("ball").transform.forward.ToString(), light.transform.forward.ToString());
	}

	[Fact]
	public void BallSpins()
	{
		Open(1);
		Engine.Run(1);
		var ball = Find("ball").transform;
		// After one second, both the forward and right axes have turned about 30 degrees from z
		// and x respectively.
		Assert.InRange(Math.Acos(ball.forward.z) * 180 / Math.PI, 28, 32);
		Assert.InRange(Math.Acos(ball.TransformDirection(new Vector3(1, 0, 0)).x) * 180 / Math.PI, 28, 32);
	}

	[Fact]
	public void FrameRateIsShownEachSecond()
	{
		Open(1);
		Engine.Run(1.1f);
		// The text looks like "16.7ms 60.00FPS"; disabling ShowFps removes the display object
		// itself.
		Assert.Matches(@"^\d+\.\dms \d+\.\d\dFPS$", Find("FPS Display").guiText.text);
		Find("Main Camera").GetComponent<ShowFps>().enabled = false;
		Assert.Null(Find("FPS Display"));
	}

	[Fact]
	public void PressButtonCoversTheScreen()
	{
		Open(1);
		Assert.Equal(new Rect(-640, -360, 1280, 720), Find("PressButton").guiTexture.pixelInset);
	}

	[Fact]
	public void ShadowsNeverTouchTheBall()
	{
		Open(1);
		Assert.False(Hit("cien_bala"));
		Assert.True(Hit("BoiskoMy"));
	}

	[Fact]
	public void ReflectionNearPlaneIsTheCourt()
	{
		Open(1);
		var camera = Find("reflection").camera;
		Vector3 onPlane = Find("BoiskoMy").transform.position + new Vector3(1, 0, 2);
		// A point on the court plane maps to clip z of -1, the near plane, so the reflection
		// camera clips at the court surface.
		Vector3 clip = (camera.projectionMatrix * camera.worldToCameraMatrix).MultiplyPoint(onPlane);
		Assert.Equal(-1, clip.z, 3);
	}
}
