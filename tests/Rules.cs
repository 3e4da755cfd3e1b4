/*
 * Pins down the rules beneath the feature tests, using the same Game base. Each test opens level 1
 * or level 3, drives it with hits, touches and timed runs, and checks shown digits, ball state,
 * stored PlayerPrefs and the logged sounds.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules the features rest on.</summary>
public class Rules : Game
{
	[Fact]
	public void FourTouchesInARowScoreForTheOtherSide()
	{
		Open(1);
		Engine.Run(0.2f);
		// No side reaches four touches in a row here, because each opponent touch breaks the run.
		foreach (string side in new[] { "Riceball", "Riceball", "Riceball", "Riceball 1", "Riceball", "Riceball" })
		{
			Hit(side);
			Engine.Run(0.2f);
		}
		// These two hits run with no frame between them and are expected to count as one. The
		// player then has three counted touches, and the next one gives the point to the other
		// side.
		Hit("Riceball");
		Hit("Riceball");
		Engine.Run(0.5f);
		Assert.Equal("player2Wynik", Shown("player2Wynik"));
		Hit("Riceball");
		Engine.Run(0.5f);
		Assert.Equal("1", Shown("player2Wynik"));
		Assert.Equal("player1Wynik", Shown("player1Wynik"));
		// Two seconds wait out the break; then four opponent touches give the player a point.
		Engine.Run(2);
		for (int i = 0; i < 4; i++)
		{
			Hit("Riceball 1");
			Engine.Run(0.2f);
		}
		Engine.Run(0.3f);
		Assert.Equal("1", Shown("player1Wynik"));
	}

	[Theory]
	[InlineData("BoiskoEnemy", "player1Wynik")]
	[InlineData("BoiskoMy", "player2Wynik")]
	public void NoSecondPointDuringTheBreak(string side, string digit)
	{
		Open(1);
		Hit(side);
		Hit(side);
		Engine.Run(0.5f);
		// During the break a further hit makes no contact.
		Assert.False(Hit(side));
		Engine.Run(2);
		Assert.Equal("1", Shown(digit));
		Hit(side);
		Engine.Run(0.5f);
		Assert.Equal("2", Shown(digit));
	}

	[Theory]
	[InlineData("BoiskoEnemy", 2, 3.3f)]
	[InlineData("BoiskoMy", -2, 3)]
	public void ServedFromTheScorersSide(string side, float x, float y)
	{
		Open(1);
		Hit(side);
		Engine.Run(2.5f);
		var ball = Find("ball");
		Assert.Equal(new Vector3(x, y, -3), ball.transform.position);
		Assert.True(ball.rigidbody.isKinematic);
		Assert.False(ball.collider.isTrigger);
	}

	[Fact]
	public void SpeedIsCappedKeepingItsDirection()
	{
		Open(1);
		var ball = Find("ball").rigidbody;
		ball.isKinematic = false;
		ball.velocity = new Vector3(30, 40, 0);
		Engine.Frame();
		// The vector (30, 40, 0) has length 50, and scaling it by 0.3 to length 15 gives (9, 12,
		// 0).
		Assert.Equal("(9.00, 12.00, 0.00)", ball.velocity.ToString());
	}

	[Fact]
	public void WinScoreCountsTimeLeftAndPointsLost()
	{
		Open(1);
		Points("BoiskoMy", 2);
		Points("BoiskoEnemy", 15);
		// The 13 matches 15 won minus the 2 lost. About 51 seconds of play gives 54900 + 26000 =
		// 80900.
		float expected = (600 - Time.timeSinceLevelLoad) * 100 + 13 * 2000;
		Assert.InRange(PlayerPrefs.GetFloat("wynikKoncowy"), expected - 10, expected + 10);
	}

	[Fact]
	public void StoredTimeScaleOfZeroPlaysAtOne()
	{
		PlayerPrefs.SetFloat("timeScale", 0);
		Time.timeScale = 0.5f;
		Open(1);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Enters a name for a score through the entry screen.
	/// </summary>
	static void Enter(string name, float score)
	{
		PlayerPrefs.SetFloat("wynikKoncowy", score);
		Open(3);
		Engine.Type(name);
		Touch("continueStyle");
	}

	[Fact]
	public void TableTakesATieAboveAndNoScoreThatBeatsNone()
	{
		for (int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetString("highscore" + i + "name", "p" + i);
			// The rows hold 1000 down to 100. The tie at 800 goes above p2, pushing p9 out.
			PlayerPrefs.SetFloat("highscore" + i + "wynik", 1000 - 100 * i);
		}
		Enter("Tie", 800);
		Assert.Equal("Tie", PlayerPrefs.GetString("highscore2name"));
		Assert.Equal("p2", PlayerPrefs.GetString("highscore3name"));
		Assert.Equal("p8", PlayerPrefs.GetString("highscore9name"));
		Enter(new string('L', 30), 50);
		// Thirty characters are cut to 25, and 50 is below the last row's 200, so the table stays
		// unchanged.
		Assert.Equal(25, PlayerPrefs.GetString("currentName").Length);
		Assert.Equal("p8", PlayerPrefs.GetString("highscore9name"));
		Assert.Equal(200, PlayerPrefs.GetFloat("highscore9wynik"));
	}

	[Fact]
	public void PressesDuringTheCountdownDoNothing()
	{
		Open(1);
		Touch("pause");
		Engine.Frame();
		Touch("play");
		Engine.Run(0.5f);
		Touch("pause");
		// Only the pause and play presses make a sound; the pause during the countdown is ignored.
		Assert.Equal(2, Regex.Matches(output.ToString(), "sound: menu").Count);
		Assert.False(Find("menu").GetComponent<MakeButtonGui>().enabled);
		Engine.Run(3);
		Assert.True(Find("Riceball").GetComponent<NewMove>().enabled);
	}
}
