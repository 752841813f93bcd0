/*
 * Shows player 1's single-player result (strikes, spares, gutter balls, total and the level's best
 * score), reports the total and strike count to Manager, and offers replay, menu and share
 * buttons. setupDetails stores the Manager that every button handler uses, so it must run first.
 */
using UnityEngine;

public class ResultSingleScript : MonoBehaviour
{				
	public UILabel	strikeText;
	public UILabel	spareText;
	public UILabel	gutterBallText;
	public UILabel	totalText;
	public UILabel	highestText;
    public GameObject loadingLabel;

	public Texture2D BP2image;
	
	private Manager manager;

	// Use this for initialization
	void Start () {
	
	}
	 
	public void setupDetails(Manager m)
	{
		manager = m;
		
		ScoreCalc score = manager.GetScoreCalc ();
		
		ScoreCalc.playerClass player = score.GetPlayer1 ();

		strikeText.text = string.Empty+player.totalStrike;
		spareText.text = string.Empty+player.totalSpare;
		gutterBallText.text = string.Empty+player.totalGutterBall;

		totalText.text = string.Empty+player.totalScore;
		// The best score is read before SaveBowlingScore stores this game's total.
		// SubmitAchievement receives the strike count, not the score.
		highestText.text = string.Empty+manager.GetHighestScoreCurrentLevel();
		manager.SubmitScore(player.totalScore);
		manager.SubmitAchievement(player.totalStrike);
		manager.SaveBowlingScore(player.totalScore);
	}
	
	public void OnReplayButton () 
	{
		Debug.Log ("replayButtonPressed");
		manager.SetShowInterstitial (true);
		loadingLabel.SetActive (true);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void OnMenuButton ()
	{
		Debug.Log ("menuButtonPressed");
		manager.SetShowInterstitial (true);
		loadingLabel.SetActive (true);
		Application.LoadLevel("MainMenu");
	}

	public void OnShareButton()
	{		
		string text = Localization.Get ("CHECK OUT THIS GREAT GAME");
		manager.MediaPost (text, BP2image);
	}

	public void OnFacebookButton()
	{
		string text = "I've just score " + manager.GetScoreCalc().GetPlayer1().totalScore + " ";
		manager.FaceBookPost (text,BP2image);
	}		

	public void OnTwitterButton()
	{
		string text = "I've just score " + manager.GetScoreCalc().GetPlayer1().totalScore + " ";
		manager.TwitterPost (text,BP2image);
	}
}
