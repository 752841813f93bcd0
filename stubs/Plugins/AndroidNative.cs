// Stand-in for the sharing and Google Play game services parts of the Android Native plugin (not
// its code): a share is said and kept; the game services keep each board's best score and the
// strikes reported, and say them when shown.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidSocialGate {
	public static string LastCaption, LastMessage;
	public static Texture2D LastImage;

	public static void StartShareIntent (string caption, string message, Texture2D image, string packageNamePattern) {
		LastCaption = caption;
		LastMessage = message;
		LastImage = image;
		Host.Say("Share \"" + caption + "\": " + message + (image != null ? " (with a picture)" : ""));
	}
}

public class StanGooglePlayScript {
	/// <summary>The best score submitted to each leaderboard.</summary>
	public static readonly Dictionary<string, int> BestScores = new Dictionary<string, int>();
	/// <summary>The strikes of each game, as reported.</summary>
	public static readonly List<int> StrikesReported = new List<int>();

	/// <summary>Nothing to sign in to.</summary>
	public void init () {
	}

	public void submitScore (int score, string leaderboardId) {
		int best;
		if (!BestScores.TryGetValue(leaderboardId, out best) || score > best) BestScores[leaderboardId] = score;
		Host.Say("Game services: score " + score + " on " + leaderboardId);
	}

	public void SubmitAchievement (int strikes) {
		StrikesReported.Add(strikes);
	}

	public void showLeaderBoards () {
		if (BestScores.Count == 0) Host.Say("Leaderboards: no scores yet");
		foreach (KeyValuePair<string, int> board in BestScores) Host.Say("Leaderboard " + board.Key + ": best " + board.Value);
	}

	public void showAchivmentsUI () {
		int total = 0;
		foreach (int s in StrikesReported) total += s;
		Host.Say("Achievements: " + total + " strikes in " + StrikesReported.Count + " games");
	}
}
