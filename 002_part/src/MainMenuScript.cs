/*
 * Drives a main menu by switching which panel GameObjects are active and recording the visible one
 * in curScreen, which Update reads so that Escape can step back or open a quit dialog. Start
 * resets the panels to the main menu and places the edge buttons by screen aspect ratio. When the
 * shared Manager reports a free build, Start also shows lock overlays and a bottom banner and may
 * show an interstitial. Button handlers swap panels, pass work to the Manager, open a store page,
 * or show a loading banner and load a scene. Free builds send two locations to an upgrade dialog
 * instead of loading them.
 */
using UnityEngine;
using System;


public class MainMenuScript : MonoBehaviour {

	public GameObject mainMenuWindow;
	public GameObject gameModeWindow;
	public GameObject selectLocationWindow;
	public GameObject highScoreWindow;
	public GameObject helpWindow;
	public GameObject aboutWindow;
	public GameObject quitAppDlg;
	public GameObject loadingBanner;
	public GameObject bannerAndPins;
	public GameObject infoButton;
	public GameObject shareButton;
	public GameObject moreGameButton;
	public GameObject shareWindow; 
	public GameObject fullVersionDlg;
	public GameObject scenesGroup;
	public GameObject FPS;
	public Texture2D BP2_image;

	public GameObject lock_scific;
	public GameObject lock_undersea;
	
	public GameObject right_3_4;
	public GameObject right_9_16;
	public GameObject right_10_16;
	public GameObject right_480_800;
	public GameObject right_600_1200;
	public GameObject right_default_2_3;
	
	/// <summary>
	/// Every handler that changes panels also sets this, because the Escape handling in Update
	/// decides where to go from it alone.
	/// </summary>
	private CurrentScreen curScreen = CurrentScreen.MainMenu;
	
	/// <summary>
	/// MainMenu is pinned to 1, so the later members count up from 2. Nothing in this class depends
	/// on those numbers.
	/// </summary>
	public enum CurrentScreen{
		MainMenu=1, ModeScreen, HelpScreen,
		AboutScreen, SelectLocation, QuitDlg, 
		HighScoreScreen, ShareWindow, FullVersionDlg
	}
	
	private bool showQuitDialog = false; 
	private Manager manager;
	
		
	// Use this for initialization
	void Start () {
		
		// Fetched before anything else, since every later step in Start goes through manager.
		manager = Manager.Instance;	
		backToMainMenu();
		loadingBanner.SetActive(false);
		quitAppDlg.SetActive(false);
		fullVersionDlg.SetActive(false);
	
		manager.SetMasterAudio();
		
		setupScreenLocations();
		
		if(manager.IsFREEApp())
			setupFreeApp();
		
		setupTestingOnly();
				
		manager.cacheMoreApps();
		
		if(manager.IsFREEApp())
		{
			manager.createBannerBottom();
			// At most one interstitial is shown per allowed window. The manager's own ready ad is
			// preferred, and a cached one at the default location is the fallback. The flag is
			// cleared even if neither was available.
			if(manager.CanShowInterstitial())
			{
				if(manager.isInterstitialReady())
					manager.displayInterstitial();
				else if(manager.hasCachedInterstitial(CBLocation.Default))
					manager.CBshowInterstitial(CBLocation.Default);
					
				manager.SetShowInterstitial(false);
			}
			
			// A new interstitial is requested on every free-build start, whether or not one was
			// just shown.
			manager.requestInterstitial();
		}
	}
	
	void setupFreeApp()
	{
		// The null checks let this script run in scenes that lack these lock objects.
		if(lock_scific)
			lock_scific.SetActive(true);
		
		if(lock_undersea)
			lock_undersea.SetActive(true);
			
			
	}
	public void setupTestingOnly()
	{
		// The counter is shown only in testing builds. A missing reference is skipped.
		if(FPS)
		{
			if(manager.IsTestingOnly())
				FPS.SetActive(true);
			else
				FPS.SetActive(false);				
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		// From the main menu, Escape opens the quit dialog. From the quit dialog it returns to the
		// main menu, so two presses toggle it. From the upgrade dialog it goes back to the
		// location list instead of the main menu.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(curScreen == CurrentScreen.MainMenu){
				hideInOtherMenu();
				quitAppDlg.SetActive(true);
				curScreen = CurrentScreen.QuitDlg;
			} else if (curScreen == CurrentScreen.ModeScreen){
				backToMainMenu();
			} else if (curScreen == CurrentScreen.HelpScreen){
				backToMainMenu();
			} else if (curScreen == CurrentScreen.SelectLocation){
				backToMainMenu();
			} else if (curScreen == CurrentScreen.AboutScreen){
				backToMainMenu();
			} else if (curScreen == CurrentScreen.ShareWindow){
				backToMainMenu();
			} else if (curScreen == CurrentScreen.QuitDlg){
				backToMainMenu();
			} else if (curScreen == CurrentScreen.HelpScreen){
				backToMainMenu();
			} else if (curScreen == CurrentScreen.FullVersionDlg){
				OnNoFullVersionButton();
			} else if (curScreen == CurrentScreen.HighScoreScreen)
			{
				backToMainMenu();	
			}			
		}
	}
	
	public void setupScreenLocations()
	{
		float screenRatio = 1.5f; ;
		// Height over width, so portrait screens give values above 1. For example, 1080x1920 gives
		// 1.777…, which selects right_9_16, and 800x1280 gives 1.6, which selects right_10_16. A
		// landscape ratio below 1 matches no band and uses the 2:3 marker.
		screenRatio = (float)Screen.height / (float)Screen.width;
		
		Vector3 newPos, tempPos;
		newPos = new Vector3( );
		tempPos = new Vector3( );
		
		Debug.Log("screen ratio: " + screenRatio);
	
			// The bands do not overlap, so their order does not matter. Any ratio outside all of
			// them falls back to the default marker.
			if(screenRatio >= 1.49f && screenRatio <= 1.51)
			{
				newPos = right_default_2_3.transform.position;
			}
			else if(screenRatio >= 1.59f && screenRatio <= 1.61)
			{
				newPos = right_10_16.transform.position;				
			}
			else if(screenRatio >= 1.66 && screenRatio <= 1.67)
			{
				newPos = right_480_800.transform.position;	
			}
			else if(screenRatio >= 1.7 && screenRatio <= 1.71)
			{
				newPos = right_600_1200.transform.position;
			}
			else if(screenRatio >= 1.77 && screenRatio <= 1.78)
			{
				newPos = right_9_16.transform.position;
			}
			else if(screenRatio >= 1.33 && screenRatio <= 1.34)
			{
				newPos = right_3_4.transform.position;
			}
			else
			{
				newPos = right_default_2_3.transform.position;			
			}
			
			// Only x is copied, and y and z keep their scene values. The info button takes the
			// marker's x, while share and more-games take -x, mirroring them around world x = 0.
			tempPos = infoButton.transform.position;
			tempPos.x = newPos.x;
			infoButton.transform.position = tempPos;
			
			tempPos = shareButton.transform.position;
			tempPos.x = -newPos.x;
			shareButton.transform.position = tempPos;
			
			tempPos = moreGameButton.transform.position;
			tempPos.x = -newPos.x;
			moreGameButton.transform.position = tempPos;
			
	}
	
	
	
	public void testSetLanguage()
	{
	}
	
	
	public void hideInOtherMenu(){
		selectLocationWindow.SetActive(false);
		mainMenuWindow.SetActive(false);
	}
	
	/// <summary>
	/// Resets every panel at once. bannerAndPins is re-shown here because the location screens hide
	/// it.
	/// </summary>
	public void backToMainMenu(){
		
		mainMenuWindow.SetActive(true);
		selectLocationWindow.SetActive(false);
		gameModeWindow.SetActive(false);
	    quitAppDlg.SetActive(false);
		fullVersionDlg.SetActive(false);
		shareWindow.SetActive(false);
		highScoreWindow.SetActive(false);
		helpWindow.SetActive(false);
		aboutWindow.SetActive(false);
		bannerAndPins.SetActive(true);
		curScreen = CurrentScreen.MainMenu;
		
	}
		
	public void OnMoreGames(){
		manager.showMoreApps();
		// A fresh cache is requested right after showing.
		manager.cacheMoreApps();
	}
	
	/// <summary>
	/// Hides scenesGroup and the main menu. OnNoFullVersionButton later restores scenesGroup but
	/// not mainMenuWindow.
	/// </summary>
	public void OnShowFullVersionDlg(){
		Debug.Log("OnShowFullVersionDlg");
		curScreen = CurrentScreen.FullVersionDlg;
		scenesGroup.SetActive(false);
		fullVersionDlg.SetActive(true);
		mainMenuWindow.SetActive(false);
	}
	
	public void OnAboutWindow(){
		Debug.Log("OnAboutWindow");
		curScreen = CurrentScreen.AboutScreen;
		aboutWindow.SetActive(true);
		mainMenuWindow.SetActive(false);
	}
	
	public void OnRateItButton()
	{
		// The store page is chosen by build type.
		if(manager.IsFREEApp())
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorvanor.BowlingParadise2GoFREE");
		}
		else
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorvanor.BowlingParadise2Go");
		}
			
	}
	public void OnLeaderboardButton()
	{
		manager.ShowLeaderboard();		
	}
	
	public void OnAchievementButton()
	{
		manager.ShowAchievement();
	}
		
	/// <summary>
	/// Returns to the location-list state by re-showing scenesGroup. A further Escape from there
	/// goes to the main menu.
	/// </summary>
	public void OnNoFullVersionButton(){
		fullVersionDlg.SetActive(false);
		scenesGroup.SetActive(true);
		curScreen = CurrentScreen.SelectLocation;
	}
	
	public void OnYesFullVersionButton(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorvanor.BowlingParadise2Go");
	}
	
	public void OnNoQuitDlg()
	{
		quitAppDlg.SetActive(false);
		showQuitDialog = false;
		backToMainMenu();
		
	}
	public void OnYesQuitDlg()
	{
		Application.Quit();
	}
	
	
	/// <summary>
	/// Lands on the location list with bannerAndPins hidden. OnNextFromGameMode reaches the same
	/// state and also closes the mode window.
	/// </summary>
	public void OnSelectLocation(){
		Debug.Log("OnSelectLocation");
		curScreen = CurrentScreen.SelectLocation;
		selectLocationWindow.SetActive(true);
		mainMenuWindow.SetActive(false);
		bannerAndPins.SetActive(false);
	}
	
	public void OnNextFromGameMode(){
		mainMenuWindow.SetActive(false);
		selectLocationWindow.SetActive(true);
		gameModeWindow.SetActive(false);
		curScreen = CurrentScreen.SelectLocation;
		bannerAndPins.SetActive(false);
	}
	
	/// <summary>
	/// A free build shows the upgrade dialog over the locations instead of loading. A paid build
	/// sets the loading banner active before the load call.
	/// </summary>
	public void OnUndersea(){
	    if(manager.IsFREEApp()){
			fullVersionDlg.SetActive(true);
			scenesGroup.SetActive(false);
			curScreen = CurrentScreen.FullVersionDlg;
		}else{
	    	loadingBanner.SetActive(true);
	    	Application.LoadLevel("Bowling_undersea");	
		}		
	}
	
	public void OnIsland(){
	    loadingBanner.SetActive(true);
	    Application.LoadLevel("Bowling_beach");
	}
	
	public void OnGarden(){
	    loadingBanner.SetActive(true);
	    Application.LoadLevel("Bowling_garden");	
	}
	
	public void OnDesert(){
	    loadingBanner.SetActive(true);
	    Application.LoadLevel("Bowling_desert");	
	}
	
	public void OnSpace(){
	    loadingBanner.SetActive(true);
	    Application.LoadLevel("Bowling_space_violet");
	}
	
	public void OnSpaceChallenge(){
	    loadingBanner.SetActive(true);
	    Application.LoadLevel("Bowling_space_challenge");	
	}
	
	public void OnBridge(){
	    loadingBanner.SetActive(true);
	    Application.LoadLevel("Bowling_sky_island_rope");
	}
	
	/// <summary>
	/// Gated by the same free-build check as OnUndersea.
	/// </summary>
	public void OnScific(){
		if(manager.IsFREEApp()){
			fullVersionDlg.SetActive(true);
			scenesGroup.SetActive(false);
			curScreen = CurrentScreen.FullVersionDlg;
		}else{
	    	loadingBanner.SetActive(true);
	    	Application.LoadLevel("Bowling_scific_big");
		}
	}
	
	public void OnGameMode(){
		Debug.Log("OnGameMode");
		curScreen = CurrentScreen.ModeScreen;
		gameModeWindow.SetActive(true);
		mainMenuWindow.SetActive(false);
	}
	
	public void OnShareWindow(){
		// The text is looked up through Localization by its key and posted with BP2_image.
		// curScreen is not changed, so no share panel becomes active here.
		String spText = Localization.Get("CHECK OUT THIS GREAT GAME");
		manager.MediaPost(spText, BP2_image);
		
	}
	
	public void OnHighScore(){
		Debug.Log("OnHighScore");
		curScreen = CurrentScreen.HighScoreScreen;
		highScoreWindow.SetActive(true);
		mainMenuWindow.SetActive(false);
	}
	
	
	public void OnHelp(){
		Debug.Log("OnHelpScore");
		curScreen = CurrentScreen.HelpScreen;
		helpWindow.SetActive(true);
		mainMenuWindow.SetActive(false);
	}
	
	public void OnSelectLocationBack(){
		Debug.Log("OnSelectLocationBack");
		backToMainMenu();
	}
	
}
