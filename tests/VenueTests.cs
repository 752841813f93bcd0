using System.Linq;
using UnityEngine;
using Xunit;

public class VenueTests
{
	[Fact]
	public void EachLocationButtonLoadsItsVenueBehindTheLoadingBanner()
	{
		Play p = new Play();
		string[] buttons = { "BeachButton", "GardenButton", "DesertButton", "SpaceButton", "SpaceChallengeButton", "BridgeButton", "ScificButton", "UnderseaButton" };
		for (int i = 0; i < buttons.Length; i++) {
			p.Do("tap PlayButton");
			Shell.Tap(buttons[i], null);
			Assert.True(GameObject.Find("loadingBanner") != null);
			Host.Step(1f / 30f);
			Assert.Equal(Scenes.Venues[i], Application.loadedLevelName);
			p.Do("wait 1");
			Assert.NotNull(Play.Find<BowlingScript>());
			p.Do("load MainMenu");
		}
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AThrowFindsCountsAndScoresTheFallenPinsThenResetsTheRack()
	{
		Play p = new Play().Do("load Bowling_beach", "wait 5");
		p.Do("swipe 540 700 540 1300 0.3", "wait 1");
		Assert.Equal("camera: Dest Camera", p.Line("camera:"));
		p.Do("knock 1 2 3 5", "wait 11");
		Assert.Equal("4", Play.Text("cell_1_1"));
		Assert.Equal("4", Play.Text("count"));
		Assert.Equal("pin triangle: _ _ _ 4 _ 6 7 8 9 10", p.Line("pin triangle:"));
		Assert.Equal("camera: Main Camera", p.Line("camera:"));
		p.Bowl(4, 6);
		Assert.Equal("2", Play.Text("cell_1_2"));
		Assert.Equal("6", Play.Text("total_1"));
		Assert.Equal("pins standing: 1 2 3 4 5 6 7 8 9 10", p.Line("pins standing:"));
		p.Bowl(Play.All).Bowl(Play.All).Bowl(1, 2, 3, 4, 5, 6, 7, 8, 9).Bowl(10);
		Assert.Equal("X", Play.Text("cell_2_1"));
		Assert.Equal("9", Play.Text("cell_4_1"));
		Assert.Equal("/", Play.Text("cell_4_2"));
		Assert.Equal("Double", Play.Text("name"));
		Assert.Equal("6 35 55    ", string.Join(" ", new[] { "total_1", "total_2", "total_3", "total_4" }.Select(Play.Text)));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ASwipeIsRefusedWhenTooSlowOrTooFlatAndTakesItsAngleAndForceOtherwise()
	{
		Play p = new Play().Do("load Bowling_beach", "wait 5");
		BowlingScript bowling = Play.Find<BowlingScript>();
		p.Do("swipe 540 700 540 1300 5");
		Assert.DoesNotContain("MasterAudio: plays Bowling-BallRoll_long_2", p.Said);
		p.Do("swipe 540 700 1040 800 0.3");
		Assert.DoesNotContain("MasterAudio: plays Bowling-BallRoll_long_2", p.Said);
		p.Do("swipe 540 700 840 1300 0.3");
		Assert.Equal(84f, bowling.angle, 3);
		Assert.Contains("MasterAudio: plays Bowling-BallRoll_long_2", p.Said);
		p.Do("wait 12", "swipe 540 700 640 1300 0.3");
		Assert.Equal(87.6f, bowling.angle, 1);
		Assert.InRange(bowling.totalForce, 6400f + 1900f * 1.8f, 6400f + 2100f * 1.8f);
		Rigidbody ball = GameObject.Find("Ball(Clone)").rigidbody;
		Assert.True(ball.velocity.z < 0f && ball.velocity.x < 0f);
	}

	[Fact]
	public void APerfectGameScores300EndsInFireworksAndTheResultAndSavesTheBest()
	{
		Play p = new Play().Do("load Bowling_beach", "wait 5");
		for (int i = 0; i < 12; i++) p.Bowl(Play.All);
		Assert.True(GameObject.Find("Fireworks") != null);
		p.Do("wait 20");
		Assert.Equal("300", Play.Text("total"));
		Assert.Equal("12", Play.Text("strikes"));
		Assert.Equal("0", Play.Text("spares"));
		Assert.Equal("0", Play.Text("gutterBalls"));
		Assert.Equal("0", Play.Text("best"));
		Assert.Equal(300, StanGooglePlayScript.BestScores["leaderboard_beach"]);
		Assert.Equal(300, PlayerPrefs.GetInt("Bowling_beach_highest_score"));
		p.Do("tap ReplayButton", "wait 1");
		Assert.Equal("Bowling_beach", Application.loadedLevelName);
		Assert.Equal(300, Manager.Instance.GetHighestScoreCurrentLevel());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AnAllGutterGameScoresNothingAndMenuGoesBack()
	{
		Play p = new Play().Do("load Bowling_desert", "wait 5");
		for (int i = 0; i < 20; i++) p.Bowl();
		p.Do("wait 20");
		Assert.Equal("0", Play.Text("total"));
		Assert.Equal("20", Play.Text("gutterBalls"));
		Assert.Equal("-", Play.Text("cell_10_2"));
		p.Do("tap MenuButton", "wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ATenthFrameStrikeCountsItsOpenBonusBallsOnceInTheTotal()
	{
		Play p = new Play().Do("load Bowling_garden", "wait 5");
		for (int i = 0; i < 18; i++) p.Bowl();
		p.Bowl(Play.All).Bowl(1, 2, 3).Bowl(4, 5, 6, 7).Do("wait 20");
		Assert.Equal("17", Play.Text("total_10"));
		Assert.Equal("17", Play.Text("total"));
		Assert.Equal("X", Play.Text("cell_10_1"));
		Assert.Equal("3", Play.Text("cell_10_2"));
		Assert.Equal("4", Play.Text("cell_10_3"));
	}
}
