/*
 * Checks the game modes through the UI and by calling ScoreCalc, BowlingScript and
 * ResultMultiScript directly. It covers the saved mode and CPU level, two-player turn order and
 * scoring, the CPU's own throw and aim, turn skipping, the end-of-game test and choosing a winner.
 * Target reaches private BowlingScript members by reflection to set the standing pins and call the
 * CPU's pin choice. The ScoreCalc tests start a bare Play and then work on Manager.Instance's
 * ScoreCalc.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The game-mode window, two to four players, and the CPU opponent.</summary>
public class PlayersTests
{
	/// <summary>
	/// Chooses the mode and CPU level in the game-mode window, goes through Next and the beach
	/// choice, then waits 5.
	/// </summary>
	static Play Venue(string mode, string level)
	{
		return new Play().Do("tap GameModeButton", "tap " + mode, "tap " + level, "tap NextButton", "tap BeachButton", "wait 5");
	}

	/// <summary>A multiplayer ball: tap to play, then the throw.</summary>
	static Play Turn(Play p, params int[] pins) { return p.Do("tap TapToPlayButton", "wait 2").Bowl(pins); }

	[Fact]
	public void TheChosenModeAndCPULevelAreSavedAndPlayedNext()
	{
		// A restart on the same prefs must show the same toggles. Entering the beach must then
		// play three-player HardToWin, with the threePlayerMode score object present and
		// singleMode absent.
		Play p = new Play().Do("tap GameModeButton", "tap ThreePlayersToggle", "tap HardToWinToggle");
		string buttons = p.Line("buttons:");
		Assert.Contains("SingleToggle[ ] TwoPlayersToggle[ ] ThreePlayersToggle[x]", buttons);
		Assert.Contains("EasyToggle[ ] ChallengingToggle[ ] HardToWinToggle[x]", buttons);
		Play again = new Play(p.Prefs).Do("tap GameModeButton");
		Assert.Equal(buttons, again.Line("buttons:"));
		again.Do("tap NextButton", "tap BeachButton", "wait 1");
		Assert.Equal(ScoreCalc.PlayerMode.ThreePlayerMode, Manager.Instance.GetScoreCalc().GetPlayerMode());
		Assert.Equal(Manager.CPUMode.HardToWin, Manager.Instance.getCPUMode());
		Assert.True(GameObject.Find("threePlayerMode") != null);
		Assert.True(GameObject.Find("singleMode") == null);
	}

	[Fact]
	public void TwoPlayersTakeTurnsWithTheirOwnTablesAndTheBetterWins()
	{
		Play p = Venue("TwoPlayersToggle", "EasyToggle");
		Assert.Equal("Player 1", Play.Text("playerNameTurn"));
		// Player 1 knocks three pins and keeps the turn for the frame's second ball; Player 2 is
		// up after that ball.
		Turn(p, 1, 2, 3);
		Assert.Equal("Player 1", Play.Text("playerNameTurn"));
		Turn(p, 4);
		Assert.Equal("Player 2", Play.Text("playerNameTurn"));
		Turn(p);
		Assert.Equal("Player 2", Play.Text("player"));
		// Player 2's first ball knocks nothing, which shows as "-" in cell_1_1.
		Assert.Equal("-", Play.Text("cell_1_1"));
		Turn(p);
		Assert.Equal("Player 1", Play.Text("playerNameTurn"));
		// Two players times ten frames of two balls is 40 balls; 4 are bowled, so 36 finish the
		// game. The totals are 4 and 0, so Player 1 wins.
		for (int i = 0; i < 36; i++) Turn(p);
		p.Do("wait 20");
		Assert.Equal("Player 1 Player 2 4 0 Player 1", string.Join(" ", new[] { "player1", "player2", "player1_total", "player2_total", "winner" }.Select(Play.Text)));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheCPUThrowsByItselfAimedAtItsPin()
	{
		Play p = Venue("CPUToggle", "ChallengingToggle");
		BowlingScript bowling = Play.Find<BowlingScript>();
		// Player 1's strike hands the turn to the CPU. After the tap, the CPU must throw by
		// itself: exactly one more roll sound, an angle within 89 to 91, and the ball moving at
		// negative z.
		Turn(p, Play.All);
		Assert.Equal("CPU", Play.Text("playerNameTurn"));
		int rolls = p.Said.Count(s => s == "MasterAudio: plays Bowling-BallRoll_long_2");
		p.Do("tap TapToPlayButton", "wait 2");
		Assert.Equal(rolls + 1, p.Said.Count(s => s == "MasterAudio: plays Bowling-BallRoll_long_2"));
		Assert.InRange(bowling.angle, 89f, 91f);
		Assert.True(GameObject.Find("Ball(Clone)").rigidbody.velocity.z < 0f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheCPUsEasyAngleIsAWholeDegreeInItsRange()
	{
		Play p = Venue("CPUToggle", "EasyToggle");
		BowlingScript bowling = Play.Find<BowlingScript>();
		Turn(p, Play.All).Do("tap TapToPlayButton", "wait 2");
		Assert.Equal("CPU", Play.Text("playerNameTurn"));
		// The Easy CPU angle must lie within 87 to 92 and be a whole number of degrees.
		Assert.InRange(bowling.angle, 87f, 92f);
		Assert.Equal(bowling.angle, (float)System.Math.Round(bowling.angle));
	}

	/// <summary>The pin the CPU aims at for the standing pins, by the level's patterns.</summary>
	static int Target(string level, params int[] standing)
	{
		BowlingScript bowling = Play.Find<BowlingScript>();
		// The array is written in place, so the script sees the change. Entry i is pin i + 1, set
		// to 1 when standing; for example, pins 2 and 7 give 0,1,0,0,0,0,1,0,0,0. The method named
		// getHitPin plus the level plus Mode then returns the pin number aimed at.
		int[] left = (int[])typeof(BowlingScript).GetField("cpu_pins_left", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bowling);
		for (int i = 0; i < 10; i++) left[i] = standing.Contains(i + 1) ? 1 : 0;
		return (int)typeof(BowlingScript).GetMethod("getHitPin" + level + "Mode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bowling, null);
	}

	[Fact]
	public void TheCPUPicksThePinOfTheBestMatchingPattern()
	{
		Venue("CPUToggle", "ChallengingToggle");
		Assert.Equal(1, Target("Challenging", 1, 2, 3, 4, 5, 6, 7, 8, 9, 10));
		Assert.Equal(4, Target("Challenging", 2, 7));
		Assert.Equal(2, Target("Challenging", 1, 2, 4, 5, 7, 8));
		Assert.Equal(3, Target("Challenging", 1, 3));
		Venue("CPUToggle", "HardToWinToggle");
		Assert.Equal(4, Target("HardToWin", 2, 4, 7, 8));
		Assert.Equal(9, Target("HardToWin", 1, 3));
	}

	[Fact]
	public void TheNextPlayerSkipsThoseWhoseGameHasEndedAndAnUnfinishedFrameKeepsTheTurn()
	{
		new Play();
		ScoreCalc calc = Manager.Instance.GetScoreCalc();
		calc.SetPlayerMode(ScoreCalc.PlayerMode.FourPlayerMode);
		calc.Reset();
		calc.SetupPlayer();
		// In a new four-player game Player 1 goes first.
		Assert.Same(calc.GetPlayer1(), calc.GetNextPlayer());
		calc.GetPlayer1().needNewFrame = true;
		calc.GetPlayer2().isEndGame = true;
		// Player 1 has needNewFrame set and Player 2 has ended, so the turn passes to Player 3.
		Assert.Same(calc.GetPlayer3(), calc.GetNextPlayer());
		calc.GetPlayer3().needNewFrame = true;
		calc.GetPlayer4().isEndGame = true;
		// With Player 3 at needNewFrame and Player 4 ended, the turn wraps back to Player 1. It
		// stays with Player 1 once Player 3 has also ended.
		Assert.Same(calc.GetPlayer1(), calc.GetNextPlayer());
		calc.GetPlayer3().isEndGame = true;
		Assert.Same(calc.GetPlayer1(), calc.GetNextPlayer());
		calc.SetPlayerMode(ScoreCalc.PlayerMode.ThreePlayerMode);
		calc.SetupPlayer();
		calc.GetPlayer1().needNewFrame = true;
		calc.GetPlayer2().isEndGame = calc.GetPlayer3().isEndGame = true;
		Assert.Same(calc.GetPlayer1(), calc.GetNextPlayer());
		calc.SetPlayerMode(ScoreCalc.PlayerMode.TwoPlayerMode);
		calc.SetupPlayer();
		calc.GetPlayer1().needNewFrame = true;
		// In two-player mode Player 2 follows Player 1. Asking again must still give Player 2,
		// whose needNewFrame is not set.
		Assert.Same(calc.GetPlayer2(), calc.GetNextPlayer());
		Assert.Same(calc.GetPlayer2(), calc.GetNextPlayer());
	}

	[Fact]
	public void AllHaveEndedOnlyWhenEveryPlayerOfTheModeHas()
	{
		new Play();
		ScoreCalc calc = Manager.Instance.GetScoreCalc();
		foreach (ScoreCalc.PlayerMode mode in new[] { ScoreCalc.PlayerMode.SingleMode, ScoreCalc.PlayerMode.TwoPlayerMode, ScoreCalc.PlayerMode.CPUMode, ScoreCalc.PlayerMode.ThreePlayerMode, ScoreCalc.PlayerMode.FourPlayerMode }) {
			calc.SetPlayerMode(mode);
			calc.SetupPlayer();
			ScoreCalc.playerClass[] players = { calc.GetPlayer1(), calc.GetPlayer2(), calc.GetPlayer3(), calc.GetPlayer4(), calc.GetPlayerCPU() };
			int count = mode == ScoreCalc.PlayerMode.SingleMode ? 1 : mode == ScoreCalc.PlayerMode.ThreePlayerMode ? 3 : mode == ScoreCalc.PlayerMode.FourPlayerMode ? 4 : 2;
			// Counts come out as 1, 2, 2, 3 and 4 players; CPU mode plays Player 1 and the CPU.
			// IsAllEnd must stay false until the last of them has ended.
			ScoreCalc.playerClass[] playing = mode == ScoreCalc.PlayerMode.CPUMode ? new[] { players[0], players[4] } : players.Take(count).ToArray();
			for (int i = 0; i < playing.Length; i++) {
				Assert.False(calc.IsAllEnd());
				playing[i].isEndGame = true;
			}
			Assert.True(calc.IsAllEnd());
		}
	}

	[Fact]
	public void TheWinnerNeedsTheStrictlyHighestTotal()
	{
		new Play().Do("load Bowling_beach", "wait 1");
		ScoreCalc calc = Manager.Instance.GetScoreCalc();
		ResultMultiScript result = Host.Live().First(o => o.name == "resultMulti").GetComponent<ResultMultiScript>();
		calc.SetPlayerMode(ScoreCalc.PlayerMode.ThreePlayerMode);
		calc.SetupPlayer();
		// Two players tie on 120 above a 90, so there must be no winner; a three-player game must
		// not show an enabled Player 4 label.
		calc.GetPlayer1().totalScore = 120;
		calc.GetPlayer2().totalScore = 120;
		calc.GetPlayer3().totalScore = 90;
		result.setupDetails(Manager.Instance);
		Assert.Equal("No winner", Play.Text("winner"));
		Assert.False(Play.Text("player4") == "Player 4" && result.player4Text.enabled);
		// At 121, Player 3 alone holds the highest total and wins.
		calc.GetPlayer3().totalScore = 121;
		result.setupDetails(Manager.Instance);
		Assert.Equal("Player 3", Play.Text("winner"));
	}
}
