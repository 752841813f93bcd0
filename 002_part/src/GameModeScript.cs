using UnityEngine;

/// <summary>
/// The game-mode window: one toggle per player mode and per CPU level. The toggles start from the
/// saved values; a toggle switched on writes its mode through ScoreCalc or Manager, which save it.
/// </summary>
public class GameModeScript : MonoBehaviour {

	public UIToggle singleButton;
	public UIToggle twoPlayersButton;
	public UIToggle threePlayersButton;
	public UIToggle fourPlayersButton;
	public UIToggle cpuButton;

	public UIToggle easyButton;
	public UIToggle challengingButton;
	public UIToggle hardToWinButton;

	Manager manager;

	void Start()
	{
		setupDetails(Manager.Instance);
	}

	public void setupDetails(Manager m)
	{
		manager = m;

		ScoreCalc.PlayerMode mode = manager.GetScoreCalc().GetPlayerMode();
		singleButton.value = mode == ScoreCalc.PlayerMode.SingleMode;
		twoPlayersButton.value = mode == ScoreCalc.PlayerMode.TwoPlayerMode;
		threePlayersButton.value = mode == ScoreCalc.PlayerMode.ThreePlayerMode;
		fourPlayersButton.value = mode == ScoreCalc.PlayerMode.FourPlayerMode;
		cpuButton.value = mode == ScoreCalc.PlayerMode.CPUMode;

		easyButton.value = manager.getCPUMode() == Manager.CPUMode.Easy;
		challengingButton.value = manager.getCPUMode() == Manager.CPUMode.Challenging;
		hardToWinButton.value = manager.getCPUMode() == Manager.CPUMode.HardToWin;
	}

	public void OnSingleButton() { setPlayerMode(singleButton, ScoreCalc.PlayerMode.SingleMode); }
	public void OnTwoPlayersButton() { setPlayerMode(twoPlayersButton, ScoreCalc.PlayerMode.TwoPlayerMode); }
	public void OnThreePlayersButton() { setPlayerMode(threePlayersButton, ScoreCalc.PlayerMode.ThreePlayerMode); }
	public void OnFourPlayersButton() { setPlayerMode(fourPlayersButton, ScoreCalc.PlayerMode.FourPlayerMode); }
	public void OnCPUButton() { setPlayerMode(cpuButton, ScoreCalc.PlayerMode.CPUMode); }

	public void OnEasyButton() { setCPUMode(easyButton, Manager.CPUMode.Easy); }
	public void OnChallengingButton() { setCPUMode(challengingButton, Manager.CPUMode.Challenging); }
	public void OnHardToWinButton() { setCPUMode(hardToWinButton, Manager.CPUMode.HardToWin); }

	/// <summary>
	/// Only the toggle being switched on applies; the one switched off in the same group does nothing.
	/// </summary>
	void setPlayerMode(UIToggle button, ScoreCalc.PlayerMode mode)
	{
		if( button.value )
		{
			manager.GetScoreCalc().SetPlayerMode(mode);
		}
	}

	void setCPUMode(UIToggle button, Manager.CPUMode mode)
	{
		if( button.value )
		{
			manager.setCPUMode(mode);
		}
	}
}
