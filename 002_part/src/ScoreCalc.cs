/*
 * Keeps bowling scores and turn order for one to four human players or one player against the CPU.
 * After SetManager and SetPlayerMode, SetupPlayer builds a playerClass record for each participant
 * in the chosen mode. Each ball's count of pins still standing goes to CalResult, which fills that
 * player's per-frame score_struct entries, moves the frame index and sets the needNewFrame and
 * isEndGame flags. GetNextPlayer reads those flags to pass the turn, stored as a key string in
 * playerSwitcher. IsAllEnd reports when every participant has finished, and SumScores gives
 * running totals.
 */
using UnityEngine;

public class ScoreCalc 
{
	/// <summary>
	/// The numeric values are not player counts: CPUMode is 3, ThreePlayerMode is 4 and
	/// FourPlayerMode is 5.
	/// </summary>
	public enum PlayerMode{
		SingleMode = 1, TwoPlayerMode = 2, CPUMode = 3, ThreePlayerMode = 4, FourPlayerMode = 5
	}

	/// <summary>
	/// These keys are what playerSwitcher.currentPlayerName holds, and GetPromptPlayer and
	/// GetNextPlayer compare against them by value to pick the matching player field.
	/// </summary>
	private const string PLAYER_1 = "player_1";
	private const string PLAYER_2 = "player_2";
	private const string PLAYER_3 = "player_3";
	private const string PLAYER_4 = "player_4";
	private const string PLAYER_CPU = "player_cpu";

	/// <summary>
	/// SetupPlayer only creates the records the current mode needs, so the others keep whatever an
	/// earlier setup left in them, or null if none did.
	/// </summary>
	private playerClass player_cpu;

	private playerClass player_1;
	private playerClass player_2;
	private playerClass player_3;
	private playerClass player_4;

	private playerClass currentPlayer;
	private PlayerMode playerMode;
	private Manager manager;

	/// <summary>
	/// Defaults until a setter replaces them; they are copied into playerClass.playerName only when
	/// SetupPlayer runs.
	/// </summary>
	private string player_1_name = "Player 1";
	private string player_2_name = "Player 2";
	private string player_3_name = "Player 3";
	private string player_4_name = "Player 4";

	/// <summary>
	/// One frame's record: scores holds -1 until CalResult can score the frame, and firstBall and
	/// secondBall hold the pins each ball knocked down.
	/// </summary>
	public struct score_struct
	{
		public int scores;
		public bool isStrike;
		public bool isSpare;
		public int  firstBall;
		public int  secondBall;
	}

	/// <summary>
	/// Per-player game state. Scores has 12 entries: indexes 0 to 9 are the ten frames, and 10 and
	/// 11 take the bonus balls after a spare or strike in the tenth frame. frameNumber is the
	/// 0-based current frame. isFirstBall tells CalResult which ball of the frame comes next.
	/// needNewFrame marks a finished frame and is what lets GetNextPlayer pass the turn.
	/// prev_pinLeft holds the pins standing before the next ball.
	/// </summary>
	public  class playerClass
	{
		public string playerName;
		public score_struct[] Scores;
		public int frameNumber;
		public bool isEndGame;
		public bool isSpare;
		public bool isFirstBall;
		public bool needNewFrame;
		public bool isGutter;

		public int totalScore;
		public int totalStrike;
		public int totalSpare;
		public int totalGutterBall;
		public int prev_pinLeft;
		public int pin_fallen;

	}

	/// <summary>
	/// currentPlayerName holds one of the PLAYER_ key strings and names the player whose turn it
	/// is.
	/// </summary>
	public struct switchplayerClass
	{
		public string currentPlayerName;
		public bool isAllEnd;
	}

	switchplayerClass playerSwitcher;

	/// <summary>
	/// Clears only isAllEnd and leaves the turn key unchanged.
	/// </summary>
	public void initialize()
	{
		playerSwitcher.isAllEnd = false;
	}

	/// <summary>
	/// Hands the turn back to player 1 on top of clearing isAllEnd. This matters in single mode,
	/// because SetupPlayer does not set the key there.
	/// </summary>
	public void Reset()
	{
		initialize ();
		playerSwitcher.currentPlayerName = PLAYER_1;
	}

	public string GetSwitchPlayerName()
	{
		return playerSwitcher.currentPlayerName;
	}

	/// <summary>
	/// Single mode ignores the turn key. In the other modes an unmatched key falls through to
	/// player 1. The records must already exist, so call SetupPlayer first.
	/// </summary>
	public string GetPromptPlayer()
	{
		if(playerMode == PlayerMode.SingleMode){
			return player_1.playerName;
		}
		else
		{
			if(playerSwitcher.currentPlayerName == PLAYER_1){
				return player_1.playerName;
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_CPU ){
				return player_cpu.playerName;
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_2 ){
				return player_2.playerName;
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_3 ){
				return player_3.playerName;
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_4 ){
				return player_4.playerName;
			}
		}
		return player_1.playerName;
	}

	public  void SetManager( Manager m ){
		manager = m;
	}

	/// <summary>
	/// Returns false before SetupPlayer has created player 1; otherwise true while player 1 is
	/// still on frame index 0.
	/// </summary>
	public bool isFirstFrame(){
	  if(player_1 != null){
			return player_1.frameNumber == 0;
		}
		else{
			return false;
		}
	}

	/// <summary>
	/// Saving goes through manager, which is assigned only in SetManager, so SetManager must run
	/// first. Changing the mode does not rebuild the players; SetupPlayer does that.
	/// </summary>
	public void SetPlayerMode( PlayerMode mode )
	{
		playerMode = mode;
		manager.SavePlayerMode ();
	}

	public PlayerMode GetPlayerMode(  )
	{
		return playerMode;
	}

	/// <summary>
	/// Builds a fresh record for a full rack on the first ball of frame 0, with every frame
	/// unscored.
	/// </summary>
	playerClass initPlayer(string playerName)
	{
		playerClass player = new playerClass ();
		player.playerName = playerName;
		player.Scores = new score_struct[12];

		for (int i=0;i<12;++i) {
			// -1 marks a frame that is not yet scored. SumScores adds it as it stands.
			player.Scores [i].scores = -1;
			player.Scores[i].isStrike = false;
			player.Scores[i].isSpare = false;
			player.Scores[i].firstBall = 0;
			player.Scores[i].secondBall = 0;

		}
		player.isEndGame = false;
		player.frameNumber = 0;
		player.isFirstBall = true;
		player.isSpare = false;
		player.needNewFrame = false;
		player.isGutter = false;

		// A full rack, so the first ball's fallen count in CalResult comes out as 10 - pinLeft.
		player.prev_pinLeft = 10;
		player.pin_fallen = 0;
		return player;
	}

	/// <summary>
	/// Each name setter stores the name and asks manager to persist the names. Players already set
	/// up keep the name they were built with.
	/// </summary>
	public void SetPlayer1Name( string name ){
		player_1_name = name;
		manager.SavePlayerNames ();
	}
	public void SetPlayer2Name( string name ){
		player_2_name = name;
		manager.SavePlayerNames ();
	}
	public void SetPlayer3Name( string name ){
		player_3_name = name;
		manager.SavePlayerNames ();
	}
	public void SetPlayer4Name( string name ){
		player_4_name = name;
		manager.SavePlayerNames ();
	}

	public string GetPlayer1Name(  ){
		return player_1_name;
	}
	public string GetPlayer2Name(  ){
		return player_2_name;
	}
	public string GetPlayer3Name(  ){
		return player_3_name;
	}
	public string GetPlayer4Name(  ){
		return player_4_name;
	}

	public string GetPlayerCPUName()
	{
		return "CPU";
	}

	void testPlayers( playerClass player,int pts ){
		for (int i=0;i<8;++i) {
			player.Scores[i].scores = i+pts;
		}
		//Double
		player.Scores [8].isStrike = true;
		player.Scores [8].scores = 20;
		
		//Turkey
		player.Scores [9].isStrike = true;
		player.Scores [8].scores = 20;
		
		player.frameNumber = 10;
		player.needNewFrame = false;
		player.totalSpare = 0;
		player.totalStrike = 0;
		player.totalGutterBall = 10;
	}

	/// <summary>
	/// Creates records only for the players the mode uses and points the turn at player 1. Single
	/// mode leaves the turn key as it was.
	/// </summary>
	public void SetupPlayer()
	{
		if (playerMode == PlayerMode.SingleMode) {
			player_1 = initPlayer (GetPlayer1Name ());
		} else if (playerMode == PlayerMode.CPUMode) {
			player_1 = initPlayer (GetPlayer1Name ());
			player_cpu = initPlayer (GetPlayerCPUName ());
			playerSwitcher.currentPlayerName = PLAYER_1;
		} else if (playerMode == PlayerMode.TwoPlayerMode) {
			player_1 = initPlayer (GetPlayer1Name ());
			player_2 = initPlayer (GetPlayer2Name ());
			playerSwitcher.currentPlayerName = PLAYER_1;

		} else if (playerMode == PlayerMode.ThreePlayerMode) {
			player_1 = initPlayer (GetPlayer1Name ());
			player_2 = initPlayer (GetPlayer2Name ());
			player_3 = initPlayer (GetPlayer3Name ());
			playerSwitcher.currentPlayerName = PLAYER_1;
		} else if (playerMode == PlayerMode.FourPlayerMode) {
			player_1 = initPlayer (GetPlayer1Name ());
			player_2 = initPlayer (GetPlayer2Name ());
			player_3 = initPlayer (GetPlayer3Name ());
			player_4 = initPlayer (GetPlayer4Name ());
			playerSwitcher.currentPlayerName = PLAYER_1;
		}

	}

	public playerClass GetPlayer1()
	{
		return player_1;
	}

	public playerClass GetPlayer2()
	{
		return player_2;
	}

	public playerClass GetPlayer3()
	{
		return player_3;
	}

	public playerClass GetPlayer4()
	{
		return player_4;
	}

	public playerClass GetPlayerCPU()
	{
		return player_cpu;
	}

	/// <summary>
	/// Moves the turn to the next player only once the current player's frame is finished
	/// (needNewFrame). Players whose game has ended are skipped. Otherwise, or when every other
	/// player has ended, the current player keeps the turn.
	/// </summary>
	public playerClass GetNextPlayer()
	{
		// Single mode always returns player 1 and never touches the turn key.
		if(playerMode == PlayerMode.SingleMode){
			return player_1;
		}
		else if(playerMode == PlayerMode.CPUMode){
			// With two participants, the else branches write the current key back, so the current
			// player keeps the turn once the other has ended.
			if(playerSwitcher.currentPlayerName == PLAYER_1){
				if(player_1.needNewFrame){
					if(!player_cpu.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_CPU;
						return player_cpu;
					}
					else{
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
				}
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_CPU )
			{
				if(player_cpu.needNewFrame){
					if(!player_1.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
					else{
						playerSwitcher.currentPlayerName = PLAYER_CPU;
						return player_cpu;
					}
				}
			}
		}
		else if(playerMode == PlayerMode.TwoPlayerMode){
			// The turn only moves when the current player's needNewFrame is set. That flag stays
			// set until the next CalResult, so each extra call would rotate again; call this once
			// after each CalResult.
			if(playerSwitcher.currentPlayerName == PLAYER_1){
				if(player_1.needNewFrame){
					if(!player_2.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_2;
						return player_2;
					}
					else{
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
				}
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_2 )
			{
				if(player_2.needNewFrame){
					if(!player_1.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
					else{
						playerSwitcher.currentPlayerName = PLAYER_2;
						return player_2;
					}
				}
			}
		}
		else if(playerMode == PlayerMode.ThreePlayerMode){
			// The rotation order is 1, 2, 3, then back to 1, skipping players whose isEndGame is
			// set. For example, if player 2 has ended, player 1 passes straight to player 3.
			if(playerSwitcher.currentPlayerName == PLAYER_1){
				if(player_1.needNewFrame){
					if(!player_2.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_2;
						return player_2;
					}
					else if(!player_3.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_3;
						return player_3;
					}
				}
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_2 )
			{
				if(player_2.needNewFrame){
					if(!player_3.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_3;
						return player_3;
					}
					else if(!player_1.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
				}
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_3 )
			{
				if(player_3.needNewFrame){
					if(!player_1.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
					else if(!player_2.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_2;
						return player_2;
					}
				}
			}
		}
		else if(playerMode == PlayerMode.FourPlayerMode){
			// Same rotation over four players: 1, 2, 3, 4, then 1, with players that have ended
			// skipped.
			if(playerSwitcher.currentPlayerName == PLAYER_1){
				if(player_1.needNewFrame){
					if(!player_2.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_2;
						return player_2;
					}
					else if(!player_3.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_3;
						return player_3;
					}
					else if(!player_4.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_4;
						return player_4;
					}
				}
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_2 )
			{
				if(player_2.needNewFrame){
					if(!player_3.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_3;
						return player_3;
					}
					else if(!player_4.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_4;
						return player_4;
					}
					else if(!player_1.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
				}
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_3 )
			{
				if(player_3.needNewFrame){
					if(!player_4.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_4;
						return player_4;
					}
					else if(!player_1.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
					else if(!player_2.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_2;
						return player_2;
					}
				}
			}
			else if( playerSwitcher.currentPlayerName == PLAYER_4 )
			{
				if(player_4.needNewFrame){
					if(!player_1.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_1;
						return player_1;
					}
					else if(!player_2.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_2;
						return player_2;
					}
					else if(!player_3.isEndGame){
						playerSwitcher.currentPlayerName = PLAYER_3;
						return player_3;
					}
				}
			}
		}
		// No turn moved: the current player keeps the ball.
		if( playerSwitcher.currentPlayerName == PLAYER_CPU ){
			return player_cpu;
		}
		else if( playerSwitcher.currentPlayerName == PLAYER_2 ){
			return player_2;
		}
		else if( playerSwitcher.currentPlayerName == PLAYER_3 ){
			return player_3;
		}
		else if( playerSwitcher.currentPlayerName == PLAYER_4 ){
			return player_4;
		}
		return player_1;
	}

	/// <summary>
	/// pinLeft is the number of pins still standing after this ball, counted against the frame's
	/// full rack. For example, a second ball that leaves 1 standing after a first ball of 7 passes
	/// pinLeft 1, not 2. The method writes back the pins this ball felled and a streak label
	/// ("Double", "Turkey" or "Excellent") for a strike that extends a run of strikes.
	/// </summary>
	public void CalResult(playerClass player,int pinLeft,out int pin_fallen,out string otherStrikeName)
	{
		player.isGutter = false;
		otherStrikeName = string.Empty;
		// A ball that leaves the same count standing as before is a gutter ball. Setting
		// prev_pinLeft to 0 forces the next subtraction negative so it clamps to 0. Example: prev
		// 10 and pinLeft 10 gives 0 - 10, which clamps to 0 fallen.
		if(player.prev_pinLeft!=0 && player.prev_pinLeft == pinLeft){
			player.totalGutterBall ++;
			Debug.Log("GutterBall "+player.totalGutterBall);
			player.isGutter = true;
			player.prev_pinLeft = 0;
		}
		// Example: prev_pinLeft 10 and pinLeft 3 gives 7 fallen.
		pin_fallen = player.prev_pinLeft-pinLeft;
		if(pin_fallen<0)
			pin_fallen=0;

		player.prev_pinLeft = pinLeft;

		// A strike is all ten pins down on the first ball. isFirstBall stays true, because the
		// next ball opens a new frame.
		if (player.isFirstBall && (pinLeft == 0)) {
			player.Scores [player.frameNumber].isStrike = true;
			player.totalStrike++;
			player.isFirstBall = true;

			// The checks run in increasing streak length and each one overwrites the label.
			// Example: strikes in frames 3 and 4, then a strike in frame 5, gives "Turkey"; a
			// strike in frame 2 as well gives "Excellent".
			if( player.frameNumber-1>=0 && player.Scores[player.frameNumber-1].isStrike )
			{
				otherStrikeName = "Double";
			}
			if( player.frameNumber-1>=0 && player.Scores[player.frameNumber-1].isStrike 
			   &&  player.frameNumber-2>=0 && player.Scores[player.frameNumber-2].isStrike)
			{
				otherStrikeName = "Turkey";
			}
			if( player.frameNumber-1>=0 && player.Scores[player.frameNumber-1].isStrike 
			   &&  player.frameNumber-2>=0 && player.Scores[player.frameNumber-2].isStrike
			   &&  player.frameNumber-3>=0 && player.Scores[player.frameNumber-3].isStrike)
			{
				otherStrikeName = "Excellent";
			}

			// A spare followed by a strike scores 10 + 10. Frame index 10 here is the single bonus
			// ball after a tenth-frame spare, so the game ends.
			if( player.frameNumber-1>=0 && player.Scores[player.frameNumber-1].isSpare )
			{
				player.Scores[player.frameNumber-1].scores = 20; 
			
				if (player.frameNumber == 10) {
					player.isEndGame = true;
				}

			}
			// Two strikes followed by a third score the older frame at 30. Index 11 is the second
			// bonus ball after a tenth-frame strike, so the game ends there.
			if( player.frameNumber-2>=0 && player.Scores[player.frameNumber-2].isStrike 
				&& player.Scores[player.frameNumber-1].isStrike )
			{
				player.Scores[player.frameNumber-2].scores = 30; 
				if (player.frameNumber == 11) {
					player.isEndGame = true;
					player.needNewFrame = true;
				}
			}
			// A strike ends the frame, so unless the game is over the next ball starts a new frame
			// and the turn can pass.
			if (!player.isEndGame) {
				player.frameNumber++;
			}
			if (!player.isEndGame)
					player.needNewFrame = true;
			
		player.isSpare = false;
		} else if (player.isFirstBall) {
			// Example: pinLeft 3 on the first ball gives firstBall 7.
			player.Scores[player.frameNumber].firstBall = 10-pinLeft;
			player.isFirstBall = false;

			// The previous spare's score needs this ball as its bonus. Example: firstBall 7 gives
			// 10 + 7 = 17.
			if( player.frameNumber-1>=0 && player.Scores[player.frameNumber-1].isSpare )
			{
				player.Scores[player.frameNumber-1].scores = 10+player.Scores[player.frameNumber].firstBall; 
				if (player.frameNumber == 10) {
					player.isEndGame = true;
				}
			}
			// Two strikes followed by this ball score the older strike as 20 + firstBall. Example:
			// firstBall 6 gives 26.
			if( player.frameNumber-2>=0 && player.Scores[player.frameNumber-2].isStrike 
			   && player.Scores[player.frameNumber-1].isStrike )
			{
				player.Scores[player.frameNumber-2].scores = 20+player.Scores[player.frameNumber].firstBall; 

				if (player.frameNumber == 11) {
					player.isEndGame = true;
				}
			}
			// The player still has the second ball of this frame, so needNewFrame stays false and
			// GetNextPlayer keeps the turn, unless a bonus ball just ended the game.
			if( !player.isEndGame ){
				player.needNewFrame = false;
			}
			else
				player.needNewFrame = true;
			
		} else {
			player.isFirstBall = true;
			
			if (pinLeft == 0) {
				// The spare's own score is left at -1 here. It is filled later by the next first
				// ball (10 + that ball) or by a strike (20).
				player.Scores [player.frameNumber].isSpare = true;
				player.totalSpare++;
				// The second ball felled the rest. Example: firstBall 7 gives secondBall 3.
				player.Scores [player.frameNumber].secondBall = 10-player.Scores[player.frameNumber].firstBall;

				if( player.frameNumber-1>=0 && player.Scores[player.frameNumber-1].isStrike ) // check prev
				{
					// A strike followed by a spare scores 10 + 10 = 20.
					player.Scores[player.frameNumber-1].scores = 20; 
				}
				
				player.isSpare = true;
				// A spare at index 10 completes the two bonus balls after a tenth-frame strike, so
				// the game ends. A spare at index 9 moves on to index 10 for one bonus ball.
				if(player.frameNumber == 10 ){
					player.isEndGame=true;
					player.needNewFrame = true;
				}
				else{
					player.frameNumber++;
				}
			} else {
				// pinLeft counts from the frame's full rack. Example: firstBall 7 and pinLeft 1
				// give secondBall 10 - 1 - 7 = 2 and a frame score of 9.
				player.Scores [player.frameNumber].secondBall = 10 - pinLeft - player.Scores[player.frameNumber].firstBall;
				player.Scores [player.frameNumber].scores = player.Scores [player.frameNumber].firstBall + player.Scores [player.frameNumber].secondBall;

				if( player.frameNumber-1>=0 && player.Scores[player.frameNumber-1].isStrike ) // check prev
				{
					// The previous strike gets 10 plus this open frame. Example: 10 + 9 = 19.
					player.Scores[player.frameNumber-1].scores = 10+player.Scores[player.frameNumber].scores;
				}			

				// An open second bonus ball after a tenth-frame strike ends the game.
				if(player.frameNumber == 10 && player.Scores[player.frameNumber-1].isStrike ) { // check prev
					player.isEndGame=true;
				}
				else if(player.frameNumber == 9){
					player.isEndGame=true;
					player.isFirstBall=false;
				} 
				else {
					player.frameNumber++;
				}
			}
			player.needNewFrame = true;
		}
		// Once the frame is over, the next ball starts from a full rack with nothing fallen.
		if(player.needNewFrame){
			player.prev_pinLeft = 10;
			player.pin_fallen = 0;
		}
		
		Debug.Log("player.needNewFrame : "+player.needNewFrame);
	}

	/// <summary>
	/// Sums indexes 0 through toFrame inclusive. Any entry still at -1 is added as -1. For example,
	/// frames scoring 9 and 19 with toFrame 1 give 28.
	/// </summary>
	public int SumScores(playerClass player,int toFrame){
		int scores = 0;
		for (int i = 0; i <= toFrame; i++) {
			scores +=player.Scores [i].scores;
		}
		return scores;
	}

	/// <summary>
	/// True only when every participant of the current mode has ended. An unrecognised mode gives
	/// false.
	/// </summary>
	public bool IsAllEnd(){

		if(playerMode == PlayerMode.SingleMode){
			return player_1.isEndGame;
		}
		else if(playerMode == PlayerMode.CPUMode){
			return (player_1.isEndGame && player_cpu.isEndGame);
		}
		else if(playerMode == PlayerMode.TwoPlayerMode){
			return (player_1.isEndGame && player_2.isEndGame);
		}
		else if(playerMode == PlayerMode.ThreePlayerMode){
			return (player_1.isEndGame && player_2.isEndGame && player_3.isEndGame);
		}
		else if(playerMode == PlayerMode.FourPlayerMode){
			return (player_1.isEndGame && player_2.isEndGame && player_3.isEndGame && player_4.isEndGame);
		}
		return false;
	}


}
