/*
 * Fills a multiplayer results panel from Manager's ScoreCalc, with one row per player showing name
 * and total, unused rows hidden, and a winner line. setupDetails stores the Manager that both
 * buttons use, so it must run before them. The winner is the player whose total is strictly
 * greater than every other, and any tie at the top shows "No winner".
 */
using UnityEngine;

public class ResultMultiScript : MonoBehaviour 
{
	public UILabel	player1Text;
	public UILabel	player2Text;
	public UILabel	player3Text;
	public UILabel	player4Text;
	
	public UILabel	player1_total;
	public UILabel	player2_total;
	public UILabel	player3_total;
	public UILabel	player4_total;
	
	public UILabel	theWinnerName;

    public GameObject loadingLabel;
	private Manager manager;

	// Use this for initialization
	void Start () {
	
	}
	 
	public void setupDetails(Manager m)
	{
		manager = m;
		
		ScoreCalc score = manager.GetScoreCalc ();

		int player1_tscore=0;
		int player2_tscore=0;
		int player3_tscore=0;
		int player4_tscore=0;

		// Stays a single space if the mode matches no branch below, and the rows then keep their
		// previous text and visibility.
		theWinnerName.text = " ";

		ScoreCalc.playerClass player;

		// The two-player test stands on its own, apart from the else-if chain that begins with the
		// CPU mode.
		if (score.GetPlayerMode () == ScoreCalc.PlayerMode.TwoPlayerMode) {
			player3Text.enabled = false;
			player3_total.enabled = false;	
			
			player4Text.enabled = false;
			player4_total.enabled = false;	
			
			player1Text.text = score.GetPlayer1Name();
			player2Text.text = score.GetPlayer2Name();
			
			// player is reused for each fetched record, and only its totalScore is read.
			player = score.GetPlayer1 ();
			
			player1_total.text = "          ";
			player1_tscore = player.totalScore;
			player1_total.text = string.Empty+player1_tscore;
			
			player = score.GetPlayer2 ();
			
			player2_total.text = "          ";
			player2_tscore = player.totalScore;
			player2_total.text = string.Empty+player2_tscore;
			
			// The higher total wins, and equal totals such as 130 against 130 show "No winner".
			if (player1_tscore > player2_tscore) {
				theWinnerName.text = score.GetPlayer1Name();
			} else if (player1_tscore < player2_tscore) {
				theWinnerName.text = score.GetPlayer2Name();
			} else {
				theWinnerName.text = "No winner";
			}
		}
		
		// The computer opponent takes row 2, with its name and total read from the CPU player
		// instead of player 2.
		if (score.GetPlayerMode () == ScoreCalc.PlayerMode.CPUMode) {
			
			player3Text.enabled = false;
			player3_total.enabled = false;	
			
			player4Text.enabled = false;
			player4_total.enabled = false;	
			
			player1Text.text = score.GetPlayer1Name();
			player2Text.text = score.GetPlayerCPUName();
			
			player = score.GetPlayer1 ();
			
			player1_total.text = "          ";
			player1_tscore = player.totalScore;
			player1_total.text = string.Empty+player1_tscore;
			
			player = score.GetPlayerCPU ();
			
			player2_total.text = "          ";
			int player_cpu_tscore = player.totalScore;
			player2_total.text = string.Empty+player_cpu_tscore;
			

			if (player1_tscore > player_cpu_tscore) {
				theWinnerName.text = score.GetPlayer1Name();
			} else if (player1_tscore < player_cpu_tscore) {
				theWinnerName.text = score.GetPlayerCPUName();
			} else {
				theWinnerName.text = "No winner";
			}
		} else if (score.GetPlayerMode () == ScoreCalc.PlayerMode.ThreePlayerMode) {
			
			player4Text.enabled = false;
			player4_total.enabled = false;	
			
			player1Text.text = score.GetPlayer1Name();
			player2Text.text = score.GetPlayer2Name();
			player3Text.text = score.GetPlayer3Name();
			
			player = score.GetPlayer1 ();
			
			player1_total.text = "          ";
			player1_tscore = player.totalScore;
			player1_total.text = string.Empty+player1_tscore;
			
			player = score.GetPlayer2 ();
			
			player2_total.text = "          ";
			player2_tscore = player.totalScore;
			player2_total.text = string.Empty+player2_tscore;
			
			player = score.GetPlayer3 ();
			
			player3_total.text = "          ";
			player3_tscore = player.totalScore;
			player3_total.text = string.Empty+player3_tscore;
			
			// Example: totals of 120, 120 and 90 fail all three strict tests, so "No winner" is
			// shown even though one player trails.
			if (player1_tscore > player2_tscore && player1_tscore > player3_tscore) {
				theWinnerName.text = score.GetPlayer1Name();
			} else if (player2_tscore > player1_tscore && player2_tscore > player3_tscore) {
				theWinnerName.text = score.GetPlayer2Name();
			} else if (player3_tscore > player1_tscore && player3_tscore > player2_tscore) {
				theWinnerName.text = score.GetPlayer3Name();
			} else {
				theWinnerName.text = "No winner";
			}
			
		} else if (score.GetPlayerMode () == ScoreCalc.PlayerMode.FourPlayerMode) {
			// This branch hides no rows, so all four stay as laid out in the scene.
			player1Text.text = score.GetPlayer1Name();
			player2Text.text = score.GetPlayer2Name();
			player3Text.text = score.GetPlayer3Name();
			player4Text.text = score.GetPlayer4Name();
			
			player = score.GetPlayer1 ();
			
			player1_total.text = "          ";
			player1_tscore = player.totalScore;
			player1_total.text = string.Empty+player1_tscore;
			
			player = score.GetPlayer2 ();
			
			player2_total.text = "          ";	
			player2_tscore = player.totalScore;
			player2_total.text = string.Empty+player2_tscore;
			
			player = score.GetPlayer3 ();
			
			player3_total.text = "          ";
			player3_tscore = player.totalScore;
			player3_total.text = string.Empty+player3_tscore;
			
			player = score.GetPlayer4 ();
			
			player4_total.text = "          ";
			player4_tscore = player.totalScore;
			player4_total.text = string.Empty+player4_tscore;
			
			// Example: 150, 140, 140 and 100 pass only the first test and name player 1, while
			// 150, 150, 140 and 100 name no one.
			if (player1_tscore > player2_tscore && player1_tscore > player3_tscore && player1_tscore > player4_tscore) {
				theWinnerName.text = score.GetPlayer1Name();
			} else if (player2_tscore > player1_tscore && player2_tscore > player3_tscore && player2_tscore > player4_tscore) {
				theWinnerName.text = score.GetPlayer2Name();
			} else if (player3_tscore > player1_tscore && player3_tscore > player2_tscore && player3_tscore > player4_tscore) {
				theWinnerName.text = score.GetPlayer3Name();
			} else if (player4_tscore > player1_tscore && player4_tscore > player2_tscore && player4_tscore > player3_tscore) {
				theWinnerName.text = score.GetPlayer4Name();
			} else {
				theWinnerName.text = "No winner";
			}
		}
	}
	
	/// <summary>
	/// Asks Manager to show an interstitial, reveals the loading label, then reloads the current
	/// scene by index. manager is null until setupDetails has run.
	/// </summary>
	public void replayButtonPressed ()
	{
		Debug.Log ("replayButtonPressed");
		manager.SetShowInterstitial (true);
		loadingLabel.SetActive (true);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Follows the same flow as replay but loads the MainMenu scene by name.
	/// </summary>
	public void menuButtonPressed ()
	{
		Debug.Log ("menuButtonPressed");
		manager.SetShowInterstitial (true);
		loadingLabel.SetActive (true);
		Application.LoadLevel("MainMenu");
	}
}
