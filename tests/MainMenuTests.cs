/*
 * Checks that each main-menu button opens its window and escape returns to the main menu, that a
 * further escape asks to quit, and where the side buttons sit for two screen sizes.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void WindowsOpenAndEscapeBacksOutThenQuits()
	{
		Play p = new Play();
		Assert.Equal("windows: mainMenuWindow bannerAndPins", p.Line("windows:"));
		string[,] screens = {
			{ "GameModeButton", "gameModeWindow" }, { "PlayButton", "selectLocationWindow" }, { "HighScoreButton", "highScoreWindow" },
			{ "HelpButton", "helpWindow" }, { "AboutButton", "aboutWindow" }
		};
		for (int i = 0; i < screens.GetLength(0); i++) {
			p.Do("tap " + screens[i, 0]);
			Assert.Contains(screens[i, 1], p.Line("windows:"));
			Assert.DoesNotContain("mainMenuWindow", p.Line("windows:"));
			p.Do("escape");
			Assert.Equal("windows: mainMenuWindow bannerAndPins", p.Line("windows:"));
		}
		p.Do("escape");
		Assert.Equal("windows: quitAppDlg bannerAndPins", p.Line("windows:"));
		p.Do("tap NoButton");
		Assert.Equal("windows: mainMenuWindow bannerAndPins", p.Line("windows:"));
		p.Do("escape");
		// After Yes on the quit dialog, Run must return false and Application.Quit must be logged.
		Assert.False(Shell.Run("tap YesButton"));
		Assert.Contains("Application.Quit", p.Said);
		Assert.Empty(Host.errors);
	}

	/// <summary>
	/// A 1080 by 1920 screen must place InfoButton at x 1.77 and Share and MoreGames at -1.77; a
	/// square 1000 by 1000 screen uses 1.5.
	/// </summary>
	[Theory]
	[InlineData(1080, 1920, 1.77f)]
	[InlineData(1000, 1000, 1.5f)]
	public void SideButtonsTakeTheirXFromTheMarkerForTheScreenRatio(int width, int height, float x)
	{
		new Play().Do("screen " + width + " " + height, "load MainMenu", "wait 0.1");
		Assert.Equal(x, GameObject.Find("InfoButton").transform.position.x, 3);
		Assert.Equal(-x, GameObject.Find("ShareButton").transform.position.x, 3);
		Assert.Equal(-x, GameObject.Find("MoreGamesButton").transform.position.x, 3);
	}
}
