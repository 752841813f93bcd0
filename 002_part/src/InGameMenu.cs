/*
 * Runs the in-game overlay of a bowling scene: an option menu that slides in from the pause
 * button, a score table that slides between a shown and a hidden position, a tap-to-play button,
 * and windows for help, settings, sharing, pin or ball selection and quitting. Opening a window
 * goes through HideAll and records the window in curScreen. Closing it goes through Resume, which
 * brings the HUD back and sets curScreen to PlayerScreen, and Update sends the Escape key to the
 * matching back handler. Awake places buttons by screen aspect ratio, and Start then captures the
 * show positions that later moves depend on. After the table arrives, tableCompletedMoveToDest
 * either lets a new ball be created in single mode or shows tap-to-play in multiplayer. Tapping
 * slides the table away and calls afterContinueButtonPressed.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour {
	public Camera mainCamera;
	public ScoreTableScript scoreTableScript;
	public BowlingScript bowlingScript;
	public PintCountScript pinCountScript;
	public StrikeNamesScript strikeNamesScript;
	public StrikeSpareScript strikeScript;
	public StrikeSpareScript spareScript;
	public Texture2D BP2_image;
	public AddBallToGrid addBallScript;
	public AddPinToGrid addPinScript;
	public ToogleImageButtonScript pauseButtonScript;
	public ToogleImageButtonScript sunSunsetButtonScript;
	public GameObject pinBallSelectionWindow;
	public GameObject pinView;
	public GameObject ballView;
	public GameObject optionMenu;
	public GameObject scoreDisplay;
	public GameObject scoreTableMultiPos;
	public GameObject trianglePins;
	public GameObject pauseButton;
	public GameObject shareButton;
	public GameObject moreGameButton;
	public GameObject sunSunsetButton;
	public GameObject shareWindow;
	public GameObject languagePopup;
	public GameObject resultMulti;
	public GameObject resultSingle;
	public GameObject settings;
	public GameObject backToMenu;
	public GameObject help;
	public GameObject loadingLabel;
	GameObject strikeSpare;
	public UILabel playerNameTurn;
	public GameObject tapToPlayButton;
	/// <summary>
	/// Toggled by OnPauseButton and overwritten by showOptionMenu, so it tracks whether the option
	/// menu was last sent to its shown position.
	/// </summary>
	bool isPauseButtonPressed;
	public float scoreDisplayShowPosSingle_y;
	public float scoreDisplayShowPosMulti_y;
	public Transform scoreDisplayHideTrans;
	/// <summary>
	/// Placed anchor objects used only as position templates; setupScreenLocations copies one
	/// triangle anchor and one pause anchor, chosen by aspect ratio.
	/// </summary>
	public GameObject pinTriagle_3_4;
	public GameObject pinTriagle_9_16;
	public GameObject pinTriagle_10_16;
	public GameObject pinTriagle_480_800;
	public GameObject pinTriagle_600_1200;
	public GameObject pinTriagle_default_2_3;
	public GameObject pause_3_4;
	public GameObject pause_9_16;
	public GameObject pause_10_16;
	public GameObject pause_480_800;
	public GameObject pause_600_1200;
	public GameObject pause_default_2_3;
	/// <summary>
	/// Show position takes its x from the pause button; the hide position is 0.5 units further
	/// along x.
	/// </summary>
	Vector3 optionMenuShowPos;
	Vector3 optionMenuHidePos;
	Vector3 strikeStartPos;
	Vector3 strikeMidlePos;
	Vector3 strikeStopPos;
	Vector3 strikeOrigScale;
	Vector3 pauseButtonShowPos;
	Vector3 tapToPlayButtonShowPos;
	Vector3 settingsShowPos;
	Vector3 shareWindowShowPos;
	Vector3 backToMenuShowPos;
	Vector3 helpShowPos;
	/// <summary>
	/// Start sets only x to -200, leaving y and z at zero; settings and tap-to-play are parked here
	/// rather than deactivated.
	/// </summary>
	Vector3 commonHidePos;
	Manager manager;
	ScoreCalc scoreCalc;
	/// <summary>
	/// True while the score table is meant to stay away; Resume reads it to decide whether to put
	/// the table back.
	/// </summary>
	bool hideTable;
	bool hideTriangle;
	bool enableSunSunSet;
	/// <summary>
	/// Both are overwritten in Start: show is the table's scene position, and hide is the same
	/// point 1 unit higher.
	/// </summary>
	Vector3 scoreDisplayShowPos = new Vector3(0f, 0f, 0f);
	Vector3 scoreDisplayHidePos = new Vector3(0f, 0f, 0f);
	float optiomMenuMoveTime = 1.4f;
	float scoreDisplayMoveTime = 1.4f;
	float strikeMoveTime = 1.4f;
	float strikeScaleTime = 1f;
	bool isHideOption = true;
	/// <summary>
	/// Set by HideAll; when false, Resume restores tap-to-play in multiplayer.
	/// </summary>
	bool hideContinue = true;
	bool tapToPlayButton_shown = true;
	/// <summary>
	/// Handle passed to vp_Timer.In when the table is shown in single mode, so OnHideScore fires
	/// scoreTableTimeOut (4) seconds later.
	/// </summary>
	vp_Timer.Handle m_scoreTableTimer = new vp_Timer.Handle();
	float scoreTableTimeOut = 4f;
	/// <summary>
	/// Selects which back handler Escape calls; PlayerScreen has no case in Update, so Escape does
	/// nothing during play.
	/// </summary>
	CurrentScreen curScreen = CurrentScreen.PlayerScreen;

	public enum CurrentScreen {
		PlayerScreen = 1,
		BallScreen = 2,
		PinScreen = 3,
		HelpScreen = 4,
		QuitScreen = 5,
		SettingScreen = 6,
		ShareWindow = 7,
	}

	/// <summary>
	/// Enables the menu and triangle so Start works on active objects, enables tap-to-play only
	/// outside single mode, and hides the language popup unless the manager reports testing.
	/// </summary>
	void setActiveObjects()
	{
		optionMenu.SetActive(true);
		trianglePins.SetActive(true);
		if(scoreCalc != null && scoreCalc.GetPlayerMode() != ScoreCalc.PlayerMode.SingleMode)
		{
			tapToPlayButton.SetActive(true);
		}
		if(!manager.IsTestingOnly() && languagePopup != null)
		{
			languagePopup.SetActive(false);
		}
	}

	/// <summary>
	/// Runs before Start, so the pause button is already at its ratio-based spot when option menu
	/// positions are derived from it.
	/// </summary>
	void Awake()
	{
		manager = Manager.Instance;
		scoreCalc = manager.GetScoreCalc();
		setupScreenLocations();
		setupFreeApp();
	}

	/// <summary>
	/// The more-game button is toggled only in the free app; elsewhere setupFreeApp keeps it off.
	/// </summary>
	public void gameReady(bool flg)
	{
		pauseButton.SetActive(flg);
		if(shareButton != null)
		{
			shareButton.SetActive(flg);
		}
		if(moreGameButton != null && manager.IsFREEApp())
		{
			moreGameButton.SetActive(flg);
		}
	}

	/// <summary>
	/// Show positions must be read before anything is moved to a hide position; reading them after
	/// would capture the hidden spot.
	/// </summary>
	void Start () {
		setActiveObjects();
		scoreDisplayShowPos = scoreDisplay.transform.position;
		scoreDisplayHidePos = scoreDisplayShowPos;
		scoreDisplayHidePos.y = scoreDisplayHidePos.y + 1f;
		helpShowPos = help.transform.position;
		help.SetActive(false);
		commonHidePos.x = -200f;
		settingsShowPos = settings.transform.position;
		shareWindowShowPos = shareWindow.transform.position;
		settings.transform.position = commonHidePos;
		tapToPlayButtonShowPos = tapToPlayButton.transform.position;
		resultSingle.SetActive(false);
		pinBallSelectionWindow.SetActive(false);
		// Sets isPauseButtonPressed to false and slides the menu to its hide position over 1.4
		// seconds.
		showOptionMenu(false);
		backToMenu.SetActive(false);
		if(bowlingScript != null)
		{
			bowlingScript.ScoreDisplayReady();
		}
		// Single mode starts with the table moved away instantly and tap-to-play parked;
		// multiplayer shows the table at its scene position.
		if(scoreCalc != null && scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode)
		{
			hideScoreTable(true, false);
			showTapToPlayButton(false);
		}
		else
		{
			scoreDisplay.SetActive(true);
		}
		showTrianglePin(false);
	}

	void Update () {
		if(!Input.GetKeyDown(KeyCode.Escape))
			return;
		switch(curScreen)
		{
		case CurrentScreen.HelpScreen:
			backFromHelp();
			break;
		case CurrentScreen.BallScreen:
		case CurrentScreen.PinScreen:
			OnBackFromPinBallSelection();
			break;
		case CurrentScreen.SettingScreen:
			OnBackFromSettings();
			break;
		case CurrentScreen.ShareWindow:
			OnBackFromShareWindow();
			break;
		case CurrentScreen.QuitScreen:
			OnQuitNo();
			break;
		}
	}

	/// <summary>
	/// Ratio is height over width, e.g. 1920 by 1080 gives about 1.778 and picks the 9_16 anchors;
	/// each band is narrow, and any ratio outside them uses the same anchors as 1.49 to 1.51.
	/// </summary>
	public void setupScreenLocations()
	{
		float ratio = (float)Screen.height / (float)Screen.width;
		Vector3 pos;
		Debug.Log("screen ratio: " + ratio);
		if(ratio >= 1.49f && ratio <= 1.51)
		{
			trianglePins.transform.position = pinTriagle_default_2_3.transform.position;
			pauseButton.transform.position = pause_default_2_3.transform.position;
		}
		else if(ratio >= 1.59f && ratio <= 1.61)
		{
			trianglePins.transform.position = pinTriagle_10_16.transform.position;
			pauseButton.transform.position = pause_10_16.transform.position;
		}
		else if(ratio >= 1.66 && ratio <= 1.67)
		{
			trianglePins.transform.position = pinTriagle_480_800.transform.position;
			pauseButton.transform.position = pause_480_800.transform.position;
		}
		else if(ratio >= 1.7 && ratio <= 1.71)
		{
			trianglePins.transform.position = pinTriagle_600_1200.transform.position;
			pauseButton.transform.position = pause_600_1200.transform.position;
		}
		else if(ratio >= 1.77 && ratio <= 1.78)
		{
			trianglePins.transform.position = pinTriagle_9_16.transform.position;
			pauseButton.transform.position = pause_9_16.transform.position;
		}
		else if(ratio >= 1.33 && ratio <= 1.34)
		{
			trianglePins.transform.position = pinTriagle_3_4.transform.position;
			pauseButton.transform.position = pause_3_4.transform.position;
		}
		else
		{
			trianglePins.transform.position = pinTriagle_default_2_3.transform.position;
			pauseButton.transform.position = pause_default_2_3.transform.position;
		}
		optionMenuShowPos = optionMenu.transform.position;
		optionMenuShowPos.x = pauseButton.transform.position.x;
		optionMenuHidePos = optionMenuShowPos;
		optionMenuHidePos.x = optionMenuShowPos.x + 0.5f;
		// Share, day/night and more-game buttons mirror the pause button across x = 0, e.g. pause
		// x 1.2 gives -1.2; more-game takes the day/night button's y and z too.
		pos = pauseButton.transform.position;
		pos.x = -pauseButton.transform.position.x;
		shareButton.transform.position = pos;
		pos = sunSunsetButton.transform.position;
		pos.x = -pauseButton.transform.position.x;
		sunSunsetButton.transform.position = pos;
		moreGameButton.transform.position = pos;
	}

	void setupFreeApp()
	{
		if(manager.IsFREEApp())
		{
			moreGameButton.SetActive(true);
		}
		else
		{
			moreGameButton.SetActive(false);
		}
	}

	/// <summary>
	/// Acts only in the free app: shows the more-apps view and then caches it.
	/// </summary>
	public void OnMoreGameButton()
	{
		if(manager.IsFREEApp())
		{
			manager.showMoreApps();
			manager.cacheMoreApps();
		}
	}

	/// <summary>
	/// Resumes first, then restores the default pin and reloads the selection so the grid reflects
	/// that default.
	/// </summary>
	public void OnPinSelectionBackButton()
	{
		OnBackFromPinBallSelection();
		manager.setDefaultPin();
		PinManager.Instance.reloadSelection();
		bowlingScript.OnPinSelectionBackButton();
	}

	public void OnBallSelectionBackButton()
	{
		OnBackFromPinBallSelection();
		manager.setDefaultBall();
		BallManager.Instance.reloadSelection();
		bowlingScript.OnBallSelectionBackButton();
	}

	/// <summary>
	/// Undoes OnBallSelection and OnPinSelection: the main camera comes back and the banner goes to
	/// the top.
	/// </summary>
	public void OnBackFromPinBallSelection()
	{
		if(mainCamera != null)
		{
			mainCamera.enabled = true;
		}
		manager.createBannerTop();
		pinBallSelectionWindow.SetActive(false);
		Resume();
	}

	/// <summary>
	/// The main camera is off while the selection window shows; only one of ballView and pinView is
	/// active at a time.
	/// </summary>
	public void OnBallSelection()
	{
		if(mainCamera != null)
		{
			mainCamera.enabled = false;
		}
		manager.createBannerBottom();
		HideAll();
		pinBallSelectionWindow.SetActive(true);
		ballView.SetActive(true);
		if(addBallScript != null)
		{
			addBallScript.refresh();
		}
		pinView.SetActive(false);
		curScreen = CurrentScreen.BallScreen;
	}

	public void OnPinSelection()
	{
		if(mainCamera != null)
		{
			mainCamera.enabled = false;
		}
		manager.createBannerBottom();
		HideAll();
		pinBallSelectionWindow.SetActive(true);
		ballView.SetActive(false);
		pinView.SetActive(true);
		if(addPinScript != null)
		{
			addPinScript.refresh();
		}
		curScreen = CurrentScreen.PinScreen;
	}

	public void OnHelp()
	{
		showOptionMenu(false);
		HideAll();
		help.SetActive(true);
		curScreen = CurrentScreen.HelpScreen;
	}

	public void OnBacktoMainMenu()
	{
		HideAll();
		backToMenu.SetActive(true);
		curScreen = CurrentScreen.QuitScreen;
	}

	public void hidePin(int num, bool flg)
	{
		// Looks up PinsDisplayScript on trianglePins on each call, so that component must exist
		// there.
		trianglePins.GetComponent<PinsDisplayScript>().hidePin(num, flg);
	}

	public void showTrianglePin(bool flag)
	{
		// Stored inverted; IsTriangleHidden returns it.
		hideTriangle = !flag;
		if(flag)
		{
			trianglePins.SetActive(true);
		}
		else
		{
			trianglePins.SetActive(false);
		}
	}

	public void setPlayerName(string name)
	{
		scoreTableScript.setPlayerName(name);
	}

	public void ClearAllCells()
	{
		scoreTableScript.ClearAllCells();
	}

	public void SetCellValue(string name, string str)
	{
		scoreTableScript.SetCellValue(name, str);
	}

	public bool IsTableScoreHidden()
	{
		return hideTable;
	}

	/// <summary>
	/// Each press flips pause on the bowling script; the menu slides in with image two on the
	/// button and slides out with image one.
	/// </summary>
	public void OnPauseButton()
	{
		isPauseButtonPressed = !isPauseButtonPressed;
		Debug.Log("isPauseButtonPressed: " + isPauseButtonPressed);
		bowlingScript.Pause(isPauseButtonPressed);
		if(isPauseButtonPressed)
		{
			iTween.MoveTo(optionMenu, optionMenuShowPos, optiomMenuMoveTime);
			pauseButtonScript.showImageTwo();
		}
		else
		{
			iTween.MoveTo(optionMenu, optionMenuHidePos, optiomMenuMoveTime);
			pauseButtonScript.showImageOne();
		}
	}

	public void SetEnableSunSunset(bool flag)
	{
		enableSunSunSet = flag;
		if(sunSunsetButton != null)
		{
			sunSunsetButton.SetActive(flag);
		}
	}

	/// <summary>
	/// Does nothing without the button script; otherwise switches time of day to the opposite of
	/// the current one.
	/// </summary>
	public void OnNoonSunsetButton()
	{
		if(sunSunsetButtonScript == null)
		{
			return;
		}
		if(bowlingScript.IsNoon())
		{
			sunSunsetButtonScript.showImageOne();
			bowlingScript.TODSunset();
		}
		else
		{
			sunSunsetButtonScript.showImageTwo();
			bowlingScript.TODNoon();
		}
	}

	public void OnQuitNo()
	{
		backToMenu.SetActive(false);
		Resume();
	}

	public void OnQuitYes()
	{
		loadingLabel.SetActive(true);
		// Loads the menu scene by name, so the scene must carry that name in the build.
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Also slides the option menu away, which resets isPauseButtonPressed to false.
	/// </summary>
	public void showPauseButton(bool flag)
	{
		pauseButton.SetActive(flag);
		showOptionMenu(false);
		if(flag)
		{
			pauseButtonScript.showImageOne();
		}
		else
		{
			pauseButtonScript.showImageTwo();
		}
	}

	/// <summary>
	/// Chooses the result panel by player mode and fills it from the manager.
	/// </summary>
	public void ShowEndGame()
	{
		HideAll();
		if(scoreCalc.GetPlayerMode() != ScoreCalc.PlayerMode.SingleMode)
		{
			resultMulti.SetActive(true);
			resultMulti.GetComponent<ResultMultiScript>().setupDetails(manager);
		}
		else
		{
			resultSingle.SetActive(true);
			resultSingle.GetComponent<ResultSingleScript>().setupDetails(manager);
		}
	}

	public bool IsTriangleHidden()
	{
		return hideTriangle;
	}

	/// <summary>
	/// Records whether tap-to-play was visible so Resume can bring it back in multiplayer.
	/// hideContinue must be read before showTapToPlayButton(false) clears tapToPlayButton_shown.
	/// The table is moved away with hideTable kept, so Resume brings it back if it was showing.
	/// </summary>
	public void HideAll()
	{
		showTrianglePin(false);
		showPauseButton(false);
		shareButton.SetActive(false);
		moreGameButton.SetActive(false);
		hideContinue = !tapToPlayButton_shown;
		scoreDisplay.transform.position = scoreDisplayHidePos;
		showTapToPlayButton(false);
		// The day/night button is touched only when enabled through SetEnableSunSunset, so a
		// disabled one stays hidden.
		if(sunSunsetButton != null && enableSunSunSet)
		{
			sunSunsetButton.SetActive(false);
		}
	}

	/// <summary>
	/// Moves the button rather than deactivating it, so it stays active while parked at
	/// commonHidePos.
	/// </summary>
	void showTapToPlayButton(bool flag)
	{
		tapToPlayButton_shown = flag;
		if(flag)
		{
			tapToPlayButton.transform.position = tapToPlayButtonShowPos;
		}
		else
		{
			tapToPlayButton.transform.position = commonHidePos;
		}
	}

	public void OnTapToPlay()
	{
		tapToPlayButtonPressed();
	}

	/// <summary>
	/// Ignored while paused; the table leaves in 0.2 seconds, and iTween then calls
	/// afterContinueButtonPressed by name, so renaming that method breaks the callback.
	/// </summary>
	public void tapToPlayButtonPressed()
	{
		Debug.Log("tapToPlayButtonPressed");
		if(bowlingScript.IsPause())
		{
			Debug.Log("Pause");
			return;
		}
		showTapToPlayButton(false);
		hideTable = true;
		iTween.MoveTo(scoreDisplay, iTween.Hash("position", scoreDisplayHidePos, "time", 0.2f, "oncompletetarget", gameObject, "oncomplete", "afterContinueButtonPressed"));
		showTrianglePin(false);
	}

	/// <summary>
	/// After the last frame the end screen opens; otherwise multiplayer gets its next ball here, as
	/// single mode already did in tableCompletedMoveToDest.
	/// </summary>
	void afterContinueButtonPressed()
	{
		if(bowlingScript.IsAllEnd())
		{
			bowlingScript.ShowEndGameScreen();
		}
		else
		{
			if(scoreCalc != null && scoreCalc.GetPlayerMode() != ScoreCalc.PlayerMode.SingleMode)
			{
				bowlingScript.CanCreateNewBall();
			}
			if(manager.IsFREEApp())
			{
				manager.createTopBannerIfNotExist();
			}
		}
	}

	void strikeToStart()
	{
		strikeSpare.transform.position = strikeStartPos;
		strikeSpare.transform.localScale = strikeOrigScale;
	}

	void endOfHideScoreDisplay()
	{
		Debug.Log("endOfHideScoreDisplay");
		iTween.MoveTo(optionMenu, optionMenuHidePos, optiomMenuMoveTime);
	}

	void pauseButtonPressed(GameObject go)
	{
		OnPauseButton();
	}

	/// <summary>
	/// Sets the pause flag directly without changing the bowling pause or the button image, so the
	/// next OnPauseButton toggles from this state.
	/// </summary>
	void showOptionMenu(bool flg)
	{
		isPauseButtonPressed = flg;
		if(flg)
		{
			iTween.MoveTo(optionMenu, optionMenuShowPos, optiomMenuMoveTime);
		}
		else
		{
			iTween.MoveTo(optionMenu, optionMenuHidePos, optiomMenuMoveTime);
		}
	}

	public void setPlayerNameTurn(string name)
	{
		if(scoreCalc.GetPlayerMode() != ScoreCalc.PlayerMode.SingleMode)
		{
			playerNameTurn.text = name;
		}
	}

	/// <summary>
	/// Hides the table with animation, then shows the banner; also the target of the single-mode
	/// timer.
	/// </summary>
	public void OnHideScore()
	{
		hideScoreTable(true, true);
		manager.showBanner();
	}

	public void cancelScoreTableTimer()
	{
	}

	public void OnShowScore()
	{
		hideScoreTable(false, true);
	}

	/// <summary>
	/// Sets hideTable before moving. An animated hide deactivates the table when it arrives, while
	/// an instant hide only moves it.
	/// </summary>
	public void hideScoreTable(bool hide, bool isAnimated)
	{
		hideTable = hide;
		if(hide)
		{
			if(isAnimated)
			{
				iTween.MoveTo(scoreDisplay, iTween.Hash("position", scoreDisplayHidePos, "time", scoreDisplayMoveTime, "oncompletetarget", gameObject, "oncomplete", "tableCompletedMoveToHide"));
			}
			else
			{
				scoreDisplay.transform.position = scoreDisplayHidePos;
			}
		}
		else
		{
			if(scoreCalc != null && scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode)
			{
				// In single mode every show schedules an automatic hide after scoreTableTimeOut
				// seconds.
				vp_Timer.In(scoreTableTimeOut, OnHideScore, m_scoreTableTimer);
			}
			if(isAnimated)
			{
				// Activates first because an animated hide may have deactivated the table; score
				// cells and strike or spare effects start with the slide.
				scoreDisplay.SetActive(true);
				manager.hideBanner();
				iTween.MoveTo(scoreDisplay, iTween.Hash("position", scoreDisplayShowPos, "time", scoreDisplayMoveTime, "oncompletetarget", gameObject, "oncomplete", "tableCompletedMoveToDest"));
				bowlingScript.FillScoreUI();
				showNewStrikeSpare();
			}
			else
			{
				scoreDisplay.transform.position = scoreDisplayShowPos;
				tableCompletedMoveToDest();
			}
		}
	}

	public void showPinCount(int pin_fallen)
	{
		pinCountScript.Show(pin_fallen);
	}

	public void showStrikeName(string name)
	{
		if(strikeNamesScript != null)
		{
			strikeNamesScript.Show(name);
		}
	}

	/// <summary>
	/// Spare and strike are checked independently; the strike sound plays only when a manager is
	/// present.
	/// </summary>
	public void showNewStrikeSpare()
	{
		if(bowlingScript.isSpare())
		{
			spareScript.OnShow();
		}
		if(bowlingScript.isStrike())
		{
			strikeScript.OnShow();
			if(manager != null)
			{
				manager.playStrikeSound();
			}
		}
	}

	public void showStrikeSpare(bool flg)
	{
	}

	void tableCompletedMoveToHide()
	{
		scoreDisplay.SetActive(false);
	}

	/// <summary>
	/// On the first frame the score UI is filled again before PrepareNextPlayer. Unless the game
	/// has ended, single mode goes straight to a new ball and multiplayer shows tap-to-play.
	/// </summary>
	void tableCompletedMoveToDest()
	{
		Debug.Log("tableCompletedMoveToDest");
		if(scoreCalc.isFirstFrame())
		{
			bowlingScript.FillScoreUI();
		}
		bowlingScript.PrepareNextPlayer();
		if(!scoreCalc.IsAllEnd())
		{
			if(scoreCalc != null && scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode)
			{
				bowlingScript.CanCreateNewBall();
			}
			else
			{
				showTapToPlayButton(true);
			}
		}
	}

	/// <summary>
	/// Settings is deactivated here, and OnSettingButton reactivates it and moves it to
	/// settingsShowPos.
	/// </summary>
	public void OnBackFromSettings()
	{
		Resume();
		settings.SetActive(false);
		bowlingScript.UpdateDestCamForceMode();
	}

	public void OnBackFromShareWindow()
	{
		Resume();
		shareWindow.SetActive(false);
	}

	public void OnBackFromHelp()
	{
		Resume();
		help.SetActive(false);
	}

	/// <summary>
	/// Same steps as OnBackFromHelp; this is the one Escape calls.
	/// </summary>
	public void backFromHelp()
	{
		Resume();
		help.SetActive(false);
	}

	public void backFromQuitToMenu()
	{
		Resume();
		backToMenu.SetActive(false);
	}

	/// <summary>
	/// Unpauses bowling and restores the HUD. The table returns only if hideTable is false, and
	/// tap-to-play only in multiplayer when it was visible at HideAll.
	/// </summary>
	public void Resume()
	{
		showTrianglePin(true);
		showPauseButton(true);
		bowlingScript.Pause(false);
		shareButton.SetActive(true);
		if(manager.IsFREEApp())
		{
			moreGameButton.SetActive(true);
		}
		if(sunSunsetButton != null && enableSunSunSet)
		{
			sunSunsetButton.SetActive(true);
		}
		if(!hideTable)
		{
			scoreDisplay.transform.position = scoreDisplayShowPos;
		}
		if(scoreCalc != null && scoreCalc.GetPlayerMode() != ScoreCalc.PlayerMode.SingleMode && !hideContinue)
		{
			showTapToPlayButton(true);
		}
		curScreen = CurrentScreen.PlayerScreen;
	}

	/// <summary>
	/// Details are filled before the window is shown; HideAll then hides the pause button, which
	/// slides the option menu away again.
	/// </summary>
	public void OnSettingButton()
	{
		settings.GetComponent<SettingsScript>().setupDetails(manager);
		settings.SetActive(true);
		settings.transform.position = settingsShowPos;
		showOptionMenu(false);
		HideAll();
		curScreen = CurrentScreen.SettingScreen;
	}

	public void OnShareButton()
	{
		// The text is looked up through Localization by key and posted with BP2_image through the
		// manager.
		string message = Localization.Get("CHECK OUT THIS GREAT GAME");
		manager.MediaPost(message, BP2_image);
	}

	/// <summary>
	/// Unlike OnHelp, this also moves help back to the position captured in Start.
	/// </summary>
	public void helpButtonPressed(GameObject go)
	{
		showOptionMenu(false);
		HideAll();
		help.SetActive(true);
		help.transform.position = helpShowPos;
		curScreen = CurrentScreen.HelpScreen;
	}
}
