/*
 * Drives the game with Play's text commands (load, tap, swipe, tilt, wait, escape) in the beach
 * venue and checks the in-game menu, settings, skins, sharing, language and saved values against
 * the windows, buttons and log lines the game reports. Every test builds a new Play. A restart is
 * simulated by passing an earlier Play's Prefs path, so the second start reads the file the first
 * one wrote. Several tests end by requiring Host.errors to be empty.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The in-game menu, settings, ball and pin skins, sharing, language and what a restart keeps.</summary>
public class InGameTests
{
	/// <summary>
	/// Loads the beach level and lets five seconds pass before the test acts. A non-null prefs path
	/// restarts on an earlier run's saved settings.
	/// </summary>
	static Play Venue(string prefs = null)
	{
		return new Play(prefs).Do("load Bowling_beach", "wait 5");
	}

	/// <summary>
	/// After this the test expects optionMenu among the open windows; the same tap again resumes
	/// play, as the first test checks.
	/// </summary>
	static Play Paused(Play p) { return p.Do("tap PauseButton", "wait 1.5"); }

	[Fact]
	public void PauseHelpShareQuitAndTheSkyFromTheInGameMenu()
	{
		Play p = Paused(Venue());
		BowlingScript bowling = Play.Find<BowlingScript>();
		Assert.True(bowling.IsPause());
		Assert.Contains("optionMenu", p.Line("windows:"));
		// A swipe made while paused must not throw: the roll sound is absent from the log.
		p.Do("swipe 540 700 540 1300 0.3");
		Assert.DoesNotContain("MasterAudio: plays Bowling-BallRoll_long_2", p.Said);
		p.Do("tap PauseButton", "wait 1.5");
		Assert.False(bowling.IsPause());
		Assert.DoesNotContain("optionMenu", p.Line("windows:"));

		Paused(p).Do("tap HelpButton");
		Assert.Contains("help", p.Line("windows:"));
		p.Do("escape");
		Assert.DoesNotContain("help", p.Line("windows:"));
		Assert.False(bowling.IsPause());

		// The share text must begin with the hashtag line; AndroidSocialGate keeps the last
		// message sent.
		Paused(p).Do("tap ShareButton optionMenu");
		Assert.StartsWith("Check out this great game! #bowlingparadise2 ", AndroidSocialGate.LastMessage);

		p.Do("tap MenuButton");
		Assert.Contains("backToMenu", p.Line("windows:"));
		p.Do("escape");
		Assert.DoesNotContain("backToMenu", p.Line("windows:"));
		// Answering No to the back-to-menu prompt must also leave the game unpaused.
		Paused(p).Do("tap MenuButton", "tap NoButton");
		Assert.False(bowling.IsPause());

		// The sky line reports its hour: NoonSunsetButton flips it from 11.0 to 17.7 and back
		// again on a second tap.
		Assert.Equal("sky at hour 11.0", p.Line("sky"));
		p.Do("tap NoonSunsetButton");
		Assert.Equal("sky at hour 17.7", p.Line("sky"));
		p.Do("tap NoonSunsetButton");
		Assert.Equal("sky at hour 11.0", p.Line("sky"));

		Paused(p).Do("tap MenuButton", "tap YesButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SettingsSteerTheBallMuteAndSwitchTheCameraAndSurviveARestart()
	{
		// Each toggle is tapped once from its default, which leaves tilt on and swipe off, music
		// and sound muted, and camera follow off, as the restart's button line confirms.
		Play p = Paused(Venue()).Do("tap SettingsButton", "tap TiltToggle", "tap MusicToggle", "tap SoundFXToggle", "tap CameraFollowToggle");
		Assert.True(MasterAudio.PlaylistsMuted);
		Assert.True(MasterAudio.IsBusMuted("SoundFX"));
		p.Do("tap BackButton settings", "tilt 1", "swipe 540 700 540 1300 0.3", "wait 0.3");
		Rigidbody ball = GameObject.Find("Ball(Clone)").rigidbody;
		// With tilt 1 and a straight swipe, the ball must gain a negative x velocity, so tilting
		// steers it.
		Assert.True(ball.velocity.x < 0f);
		p.Do("wait 0.5");
		// With follow off, half a second later the view must have switched to the fixed Dest
		// Camera at (0, 6, -18).
		Assert.Equal("camera: Dest Camera", p.Line("camera:"));
		Assert.Equal(new Vector3(0, 6, -18), Play.Find<BowlingScript>().destCamera.transform.position);

		Play again = Paused(Venue(p.Prefs)).Do("tap SettingsButton");
		Assert.Contains("SwipeToggle[ ] TiltToggle[x] BothToggle[ ] NoneToggle[ ] MusicToggle[ ] SoundFXToggle[ ] CameraFollowToggle[ ]", again.Line("buttons:"));
		// NoneToggle turns off both steering modes, so the same tilt must leave x velocity at 0 to
		// three decimals.
		again.Do("tap NoneToggle", "escape", "tilt 1", "swipe 540 700 540 1300 0.3", "wait 0.3");
		Assert.Equal(0f, GameObject.Find("Ball(Clone)").rigidbody.velocity.x, 3);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ASwipeAfterTheThrowSteersOnlyBeforeTheControlLine()
	{
		// The swipe from (540, 700) to (540, 1300) over 0.3 is the throw. A drag from x 200 to 300
		// at y 1700, two 1/30 s steps later, must push velocity x below 0.
		Play p = Venue().Do("swipe 540 700 540 1300 0.3");
		Rigidbody ball = GameObject.Find("Ball(Clone)").rigidbody;
		Host.MouseDown(new Vector2(200, 1700));
		Host.Step(1f / 30f);
		Host.MouseMove(new Vector2(300, 1700));
		Host.Step(1f / 30f);
		Assert.True(ball.velocity.x < 0f);
		Host.MouseUp(new Vector2(300, 1700));
		p.Do("wait 1");
		// One second later the same drag must leave velocity x exactly as recorded.
		float x = ball.velocity.x;
		Host.MouseDown(new Vector2(200, 1700));
		Host.Step(1f / 30f);
		Host.MouseMove(new Vector2(300, 1700));
		Host.Step(1f / 30f);
		Assert.Equal(x, ball.velocity.x);
	}

	[Fact]
	public void TheChosenBallAndPinSkinsGoToTheNextBallAndRackAndAreKept()
	{
		Play p = Paused(Venue()).Do("tap BallsButton");
		Assert.Contains("ball_1(ticked) ball_2 ball_3", p.Line("buttons:"));
		// Tapping ball_2 and then ball_1 leaves only ball_2 chosen. After a full rack the next
		// ball must use the Marble material and sit where the Marble ball display object is.
		p.Do("tap ball_2", "tap ball_1", "tap BackButton ballView").Bowl(Play.All);
		Assert.Equal("Marble", GameObject.Find("Ball(Clone)").renderer.sharedMaterial.name);
		Assert.Equal(GameObject.Find("Ball(Clone)").transform.position, GameObject.Find("Marble ball").transform.position);
		Paused(p).Do("tap PinsButton");
		Assert.Contains("pins_1(ticked) pins_2 pins_3", p.Line("buttons:"));
		// pins_3 then pins_1 leaves pins_3 chosen. The standing rack repaints at once, with Neon
		// on both of pin_1's materials, and the next rack keeps it.
		p.Do("tap pins_3", "tap pins_1", "tap BackButton pinView");
		Transform pin = GameObject.Find("pin_1").transform;
		Assert.Equal("Neon pin", pin.renderer.materials[0].name);
		Assert.Equal("Neon collar", pin.renderer.materials[1].name);
		p.Bowl(Play.All);
		Assert.Equal("Neon pin", GameObject.Find("pin_5").renderer.materials[0].name);

		// A restart opened on PinSetSelection must show pins_3 and ball_2 still ticked; Back there
		// returns to MainMenu.
		Play again = new Play(p.Prefs).Do("load PinSetSelection");
		Assert.Contains("pins_1 pins_2 pins_3(ticked)", again.Line("buttons:"));
		again.Do("tap BallsButton");
		Assert.Contains("ball_1 ball_2(ticked) ball_3", again.Line("buttons:"));
		again.Do("tap BackButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AtLeastOneBallAndPinStayChosenAndAnIndexPastTheEndIsIgnored()
	{
		// Tapping the only chosen ball or pin must not untick it.
		Play p = Paused(Venue()).Do("tap BallsButton", "tap ball_1", "tap BackButton ballView");
		Assert.True(Manager.Instance.isSelectedBall(0));
		Paused(p).Do("tap PinsButton", "tap pins_1", "tap BackButton pinView");
		Assert.True(Manager.Instance.isSelectedPin(0));
		// Index 7 lies past the three skins; the call must be ignored, so it never reads as
		// chosen.
		Manager.Instance.setSelectedBall(7, 1);
		Manager.Instance.setSelectedPin(7, 1);
		Assert.False(Manager.Instance.isSelectedBall(7));
		Assert.False(Manager.Instance.isSelectedPin(7));
	}

	[Fact]
	public void TheSkinGridsRefreshWithFewerCellsThanSkins()
	{
		Play p = Paused(Venue());
		// Detaching the third cell of each grid leaves two cells for three skins. The grids must
		// list only the cells left and log no error.
		foreach (string cell in new[] { "ball_3", "pins_3" }) Host.Live().First(o => o.name == cell).transform.parent = null;
		p.Do("tap BallsButton");
		Assert.Contains("ball_1(ticked) ball_2 BackButton", p.Line("buttons:"));
		Paused(p.Do("tap BackButton ballView")).Do("tap PinsButton");
		Assert.Contains("pins_1(ticked) pins_2 BackButton", p.Line("buttons:"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ShareRateLeaderboardAndAchievementsGoThroughTheServices()
	{
		// From the main menu, Rate must open a Play Store link, and Leaderboard and Achievements
		// must log their service calls.
		Play p = new Play().Do("tap ShareButton");
		Assert.StartsWith("Check out this great game!", AndroidSocialGate.LastMessage);
		p.Do("tap RateButton", "tap LeaderboardButton", "tap AchievementButton");
		Assert.True(p.Said.Any(s => s.StartsWith("OpenURL https://play.google.com/store/apps/details?id=")), string.Join("\n", p.Said));
		Assert.Contains(p.Said, s => s.StartsWith("Leaderboard"));
		Assert.Contains(p.Said, s => s.StartsWith("Achievements:"));
		AndroidSocialGate.LastMessage = null;
		p.Do("load Bowling_beach", "wait 5");
		// Twenty balls with nothing knocked is ten frames of two in single mode, which ends the
		// game. Sharing from the result window then sends the message, and the last strike count
		// reported is 0.
		for (int i = 0; i < 20; i++) p.Bowl();
		p.Do("wait 20", "tap ShareButton resultSingle");
		Assert.StartsWith("Check out this great game!", AndroidSocialGate.LastMessage);
		Assert.Equal(0, StanGooglePlayScript.StrikesReported.Last());
	}

	[Fact]
	public void TheLanguageComesFromTheDevice()
	{
		// A German device selects German, yet this key must still give the English sentence. An
		// unknown key must come back unchanged, and SystemLanguage.Unknown must fall back to
		// English.
		new Play(null, SystemLanguage.German);
		Assert.Equal("German", Localization.language);
		Assert.Equal("Check out this great game!", Localization.Get("CHECK OUT THIS GREAT GAME"));
		Assert.Equal("NO SUCH KEY", Localization.Get("NO SUCH KEY"));
		new Play(null, SystemLanguage.Unknown);
		Assert.Equal("English", Localization.language);
	}

	[Fact]
	public void ManagerLoadsOddOrMissingSavedValuesAsItsDefaults()
	{
		// A fresh start must allow swiping and have music and sound on.
		Play fresh = new Play();
		Assert.True(Manager.Instance.isAllowedSwipe());
		Assert.True(Manager.Instance.MusicOn());
		Assert.True(Manager.Instance.SoundFxOn());
		string prefs = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		// Each line is a key, a tab and a value. "yes" and "no" are not numbers, so GetInt reads
		// them as 0. CPUMode 7 and PlayerMode 9 name no mode, and the asserts expect Easy and
		// SingleMode; DestCameraMode 0 must give Follow.
		File.WriteAllLines(prefs, new[] { "Bowling_beach_highest_score\t90", "AllowSwipe\tyes", "Music\tno", "CPUMode\t7", "DestCameraMode\t0", "PlayerMode\t9" });
		new Play(prefs);
		Manager m = Manager.Instance;
		Assert.True(m.isAllowedSwipe());
		Assert.True(m.isAllowedTilt());
		Assert.False(m.MusicOn());
		Assert.False(m.SoundFxOn());
		Assert.Equal(Manager.CPUMode.Easy, m.getCPUMode());
		Assert.Equal(Manager.DestCameraMode.Follow, m.GetDestCameraMode());
		Assert.Equal(ScoreCalc.PlayerMode.SingleMode, m.GetScoreCalc().GetPlayerMode());
		Assert.Equal("Player 1", m.GetScoreCalc().GetPlayer1Name());
	}
}
