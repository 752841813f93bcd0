using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The end-of-game fireworks and the venues' scenery scripts, in the example's levels.</summary>
public class SceneryTests
{
	static GameObject Named(string name) { return Host.Live().First(o => o.name == name); }

	static float Until(System.Func<bool> done)
	{
		float start = Time.time;
		for (int i = 0; i < 30 * 60 && !done(); i++) Host.Step(1f / 30f);
		return Time.time - start;
	}

	[Theory]
	[InlineData("Bowling_beach", 12.5f)]
	[InlineData("Bowling_garden", 5f)]
	public void FireworksEndInTheResultScreenAfterATimeSetByTheScore(string venue, float seconds)
	{
		Play p = new Play().Do("load " + venue, "wait 5");
		for (int i = 0; i < 19; i++) p.Bowl();
		p.Do("swipe 540 700 540 1300 0.3");
		Until(() => Named("Fireworks").activeSelf);
		Assert.Equal("sky at hour 19.0", p.Line("sky"));
		Assert.InRange(Until(() => Named("resultSingle").activeSelf), seconds - 0.2f, seconds + 0.2f);
		if (venue == "Bowling_beach") {
			Assert.True(Named("fireworkLights").activeSelf && !Named("normalLights").activeSelf);
			Assert.Equal("island night", Named("island").renderer.sharedMaterial.name);
			Assert.False(Named("water").activeSelf || Named("Sky").activeSelf || Named("BowlingSetGroup").activeSelf);
			Assert.True(Named("less_100").activeSelf);
		} else {
			Assert.False(Named("Fireworks").activeSelf);
		}
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheSpaceLevelsFlyAStarAndAShipThatChangesColourEachLap()
	{
		new Play().Do("load Bowling_space_violet", "wait 1");
		Transform star = Named("star").transform;
		Assert.True(star.gameObject.activeSelf);
		Vector3 from = star.position;
		Host.Run(1f);
		Assert.NotEqual(from, star.position);
		Assert.InRange(Until(() => !star.gameObject.activeSelf), 0f, 9f);
		GameObject ship = Named("spaceShip");
		Assert.Equal("ship blue", ship.renderer.sharedMaterial.name);
		Assert.Equal(new Vector3(0f, 40f, -80f), ship.transform.position);
		Host.Run(24f - Time.time);
		Assert.NotEqual(new Vector3(0f, 40f, -80f), ship.transform.position);
		Assert.Equal("ship blue", ship.renderer.sharedMaterial.name);
		Host.Run(2f);
		Assert.Equal("ship red", ship.renderer.sharedMaterial.name);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheMovingBaseCarriesThePinsWhileABallRollsAndComesBackForTheCount()
	{
		Play p = new Play().Do("load Bowling_space_challenge", "wait 6");
		Transform movingBase = Named("movingBase").transform, pin = Named("pin_1").transform;
		float baseX = movingBase.position.x, pinX = pin.position.x;
		p.Do("wait 0.5");
		Assert.NotEqual(baseX, movingBase.position.x);
		Assert.Equal(movingBase.position.x - baseX, pin.position.x - pinX, 3);
		p.Do("swipe 540 700 540 1300 0.3");
		Named("pin_2").transform.eulerAngles = new Vector3(-0.2f, 0f, 0f);
		p.Do("wait 11");
		Assert.Equal("-", Play.Text("cell_1_1"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheTourHoldsPlayUntilItEndsWhileTheIslandTurns()
	{
		Play p = new Play().Do("load Bowling_sky_island_rope", "wait 1");
		Assert.True(Play.Find<BowlingScript>().IsPause());
		Assert.DoesNotContain("PauseButton", p.Line("buttons:"));
		p.Do("wait 2");
		Assert.True(GameObject.Find("Ball(Clone)") == null);
		p.Do("wait 1.5");
		Assert.False(Play.Find<BowlingScript>().IsPause());
		Assert.Contains("PauseButton", p.Line("buttons:"));
		p.Do("wait 3.5");
		Assert.True(GameObject.Find("Ball(Clone)") != null);
		Transform island = Named("floatingIsland").transform;
		Vector3 centre = new Vector3(0f, 0f, -40f), before = island.position;
		p.Do("wait 1");
		Assert.Equal(centre + Quaternion.AngleAxis(10f, Vector3.up) * (before - centre), island.position);
	}

	[Fact]
	public void PlayWaitsForTheLowerFloorToMove()
	{
		new Play().Do("load Bowling_scific_big", "wait 2.5");
		Assert.True(GameObject.Find("Ball(Clone)") == null);
		Assert.InRange(2.5f + Until(() => Named("lowerFloor").transform.position.y > -0.3f), 2.9f, 3.1f);
		Host.Run(3f);
		Assert.True(GameObject.Find("Ball(Clone)") != null);
	}

	[Fact]
	public void UnderseaScalesItsBubblesAndHoldsItsBuoyAtItsHeight()
	{
		new Play().Do("load Bowling_undersea", "wait 0.1");
		Assert.Equal(2f, Named("bubbles").particleEmitter.maxSize);
		Transform buoy = Named("buoy").transform;
		buoy.localPosition = new Vector3(4f, 5f, -30f);
		Host.Step(1f / 30f);
		Assert.Equal(new Vector3(4f, 1f, -30f), buoy.localPosition);
	}

	[Fact]
	public void TheDeviceCheckTurnsTheWindOffOnAnOldPhoneAndTheHelpFillsItsTable()
	{
		Play p = new Play().Do("load Bowling_beach", "wait 0.1");
		Assert.True(Named("windZone").activeSelf);
		p.Do("tap PauseButton", "wait 1.5", "tap HelpButton");
		Assert.Equal(new[] { 0.0, -0.15, -0.3, -0.45, -0.6, -0.75 }, Named("tips").transform.Cast<Transform>().Select(t => System.Math.Round(t.localPosition.y, 2)).ToArray());
		Host.deviceGeneration = iPhoneGeneration.iPhone4;
		p.Do("load Bowling_beach", "wait 0.1");
		Assert.False(Named("windZone").activeSelf);
	}

	[Fact]
	public void TheScoreParticlesQuitTheGameWhenTheLastGoesOut()
	{
		new Play().Do("load Bowling_desert", "wait 0.1");
		Named("scoreParticles").GetComponent<ScoreParticleControlScript>().FireworksEnd();
		Host.Run(1.5f);
		Assert.True(Named("sparkle_2").activeSelf);
		Assert.False(Host.QuitRequested);
		Host.Run(1f);
		Assert.True(Host.QuitRequested);
	}
}
