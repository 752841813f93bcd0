/*
 * Keeps app-wide settings, the pin and ball selections and the per-location high scores in one
 * singleton component, and persists most of them through PlayerPrefs. Awake builds the ScoreCalc
 * and the service wrappers and picks a localization language. It then calls LoadData, which reads
 * every saved setting or, when the beach score key is absent, writes the current defaults instead.
 * The setters for music, sound, swipe, tilt, camera, CPU mode and orientation write to PlayerPrefs
 * at once, while the pin and ball selection arrays live only in memory and are created lazily. The
 * ad wrappers do nothing unless isFREEApp is set.
 */
using UnityEngine;

public class Manager : SingletonPerfect<Manager> {

	/// <summary>
	/// Pairs a score with a strike count. bowlingHighestScore is cleared in Awake and ResetData and
	/// read back through GetBowlingHigestScore.
	/// </summary>
	public struct BowlingRecord 
	{
		public int score;
		public int strike;
	};

	public BowlingRecord bowlingGame;

	public BowlingRecord bowlingHighestScore;

	/// <summary>
	/// SaveCPUMode stores these numeric values and LoadCPUMode compares against them, so
	/// renumbering a member changes what existing saved preferences mean.
	/// </summary>
	public enum CPUMode 
	{
		Easy = 1,
		Challenging = 2,
		HardToWin = 3
	};
	
	/// <summary>
	/// SaveDestCameraMode writes the literals 1 and 2, which match these values, and
	/// LoadDestCameraMode maps only 2 back to Static.
	/// </summary>
	public enum DestCameraMode 
	{
		Follow = 1,
		Static = 2
	};
	
	private bool isHighGraphic = true;//This project no need HighGraphic is True -> Normalize all fist :C
	private bool allowedTilt;
	private bool allowedSwipe = true;
	private bool isHighResolution = false;
	private CPUMode cpuMode = CPUMode.Easy;
	private string filename;

	//This two flag may be useless
	private bool isGameCenterAvailable = false;
	private bool isPlayerAuthenticated = false;

	// Player Mode on ScoreCalc
	private bool isPlayerLoggedOut = false;
	// End Player Mode

	private bool tiltAllowed = false;
	/// <summary>
	/// Public and preset to half volume. No method in this class saves, loads or applies it.
	/// </summary>
	public float volumeLevel = 0.5f;
	private bool soundOn = true;
	private bool musicOn = true;

	// Best SCORE
	// General scores
	private int bowling_beach_highest_score;
	private int bowling_sky_island_highest_score;
	private int bowling_scific_highest_score;
	private int bowling_desert_highest_score;
	private int bowling_space_challenge_highest_score;
	private int bowling_space_highest_score;
	private int bowling_mushroom_highest_score;
	private int bowling_undersea_highest_score;

	// END SCORE

	private bool interstitialChartBoostFailed = true;
	private bool moreAppsChartBoostFailed = false;
	private bool showInterstitial = false;


	private bool m_canShowAds = true;
	private bool m_allowMultiplayer = false;
	private bool m_billingSupported = false;
	private int currentPlayerScore = 0;
	/// <summary>
	/// Holds one int per pin, where 1 marks a selected pin. It stays null until
	/// createSelectedPinIds or savePinSelection fills it, and its length comes from whichever of
	/// the two ran last.
	/// </summary>
	private int[] m_selectedPinIds = null;
	private int[] m_selectedBallIds = null;
	private bool m_gameServiceReady = false;

	private DestCameraMode destCameraMode = DestCameraMode.Follow;


	UnityEngine.ScreenOrientation screenOrientation;

	private ScoreCalc scoreCalc;

	private bool isIpad = true;//There are two Ipads since 2010 and 2012, it means this bool mean "Is Ipad 2012 or later"

	private FacebookScript fbScript;
	private TwitterScript twitterScript;
	private StanAdMobScript adScript;
	private MyChartboostScript chartboostScript;
	/// <summary>
	/// Gates both the creation of adScript in Awake and every Chartboost and AdMob wrapper below.
	/// adScript is constructed only when this is true, so each AdMob wrapper must keep this check.
	/// </summary>
	private bool isFREEApp = false;
	private bool isTestingOnly = false;

	public string ID_MULTIPLAYER = "bowlingparadise.multiplayer";
	public string ID_REMOVE_ADS = "bowlingparadise.removeads";

	//Google Game Service
	StanGooglePlayScript googleGameService;
	//End

	public static Manager Instance
	{
		// Reads and writes the shared mInstance field of SingletonPerfect<Manager>, so assigning
		// through this property replaces the instance the base class sees as well.
		get
		{
			return SingletonPerfect<Manager>.mInstance;
		}
		set
		{
			SingletonPerfect<Manager>.mInstance = value;
		}
	}


	// Use this for initialization
	void Awake () {
		Debug.Log("Manager created");

		// Clear data
		bowlingHighestScore.score = 0;
		bowlingHighestScore.strike = 0;

		// scoreCalc must exist before LoadData runs, because LoadPlayerMode and LoadPlayerNames
		// reach it through GetScoreCalc. It receives this Manager through SetManager before
		// initialize and SetupPlayer are called.
		scoreCalc = new ScoreCalc();
		scoreCalc.SetManager(this);
		scoreCalc.initialize();
		scoreCalc.SetupPlayer();

		chartboostScript = new MyChartboostScript();
		googleGameService = new StanGooglePlayScript();
		googleGameService.init();

		// In the paid build adScript stays null. The AdMob wrappers repeat this same flag test
		// before touching it.
		if(isFREEApp == true)
		{
			adScript = new StanAdMobScript();
		}

		isHighResolution = true;

		setupLanguage();

		// LoadMusic, reached from here, calls SetMusic, so MasterAudio playlists are muted or
		// unmuted and the music preference is rewritten during Awake.
		LoadData();
		Shader.WarmupAllShaders();
	}

	/// <summary>
	/// Maps the device language to a Localization language name. Any language not tested here falls
	/// back to English, so SystemLanguage.Dutch, for example, gives "English".
	/// </summary>
	private void setupLanguage()
	{
		// Japanse, Chinese, Germany, Spanish, Korean, French, Italian, Russian, Portugese
		if(Application.systemLanguage == SystemLanguage.German)
		{
			Localization.language = "German";
		}
		else if(Application.systemLanguage == SystemLanguage.Japanese)
		{
			Localization.language = "Japanese";
		}
		else if(Application.systemLanguage == SystemLanguage.Chinese)
		{
			Localization.language = "Chinese";
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish)
		{
			Localization.language = "Spanish";
		}
		else if(Application.systemLanguage == SystemLanguage.Korean)
		{
			Localization.language = "Korean";
		}
		else if(Application.systemLanguage == SystemLanguage.French)
		{
			Localization.language = "French";
		}
		else if(Application.systemLanguage == SystemLanguage.Italian)
		{
			Localization.language = "Italian";
		}
		else if(Application.systemLanguage == SystemLanguage.Russian)
		{
			Localization.language = "Russian";
		}
		else if(Application.systemLanguage == SystemLanguage.Portuguese)
		{
			Localization.language = "Portuguese";
		}
		else
		{
			Localization.language = "English";
		}
	}

	/// <summary>
	/// Reports a fast device only when memory is above 512 MB and there is more than one core. For
	/// example, 1024 MB with a single core counts as slow, and exactly 512 MB counts as slow
	/// regardless of the core count.
	/// </summary>
	public bool IsSlowDevice()
	{
		if(SystemInfo.systemMemorySize > 512 && SystemInfo.processorCount > 1)
			return false;
		else
			return true;
	}


	public bool IsIPad()
	{
		return isIpad;
	}

	public bool IsFREEApp()
	{
		return isFREEApp;
	}


	public bool IsTestingOnly()
	{
		return isTestingOnly;
	}


	// first msg argument: the social media content message
	public void MediaPost(string msg, Texture2D BP2image)
	{
		string url;

		if(IsFREEApp())
		{
			url = "https://play.google.com/store/apps/details?id=com.example.BowlingParadise2GoFREE";
		}
		else
		{
			url = "https://play.google.com/store/apps/details?id=com.example.BowlingParadise2Go";
		}

		string BP2content = msg + " #bowlingparadise2 " + url;
		
		AndroidSocialGate.StartShareIntent("Bowling Paradise 2", BP2content, BP2image, string.Empty);
	}

	//Generalized Func for FB
	public void FaceBookPost(string msg, Texture2D BP2image) {

		string url;

		//Contruct url base on which available bool flag
		if(IsFREEApp())
		{
			if(IsIPad())
			{
				url = "http://itunes.apple.com/app/idYOUR_FREE_IPAD_APP_ID";
			}
			else
			{
				url = "http://itunes.apple.com/app/idYOUR_FREE_APP_ID";
			}

		}
		else
		{
			if(IsIPad())
			{
				url = "http://itunes.apple.com/app/idYOUR_IPAD_APP_ID";
			}
			else
			{
				url = "http://itunes.apple.com/app/idYOUR_APP_ID";
			}
		}

     	string BP2content = msg + " #bowlingparadise2 " + url;
	}
	//Twitter
	public void TwitterPost(string msg, Texture2D BP2image) {

		string url;

		//Contruct url base on which available bool flag
		if(IsFREEApp())
		{
			if(IsIPad())
			{
				url = "http://itunes.apple.com/app/idYOUR_FREE_IPAD_APP_ID";
			}
			else
			{
				url = "http://itunes.apple.com/app/idYOUR_FREE_APP_ID";
			}
			
		}
		else
		{
			if(IsIPad())
			{
				url = "http://itunes.apple.com/app/idYOUR_IPAD_APP_ID";
			}
			else
			{
				url = "http://itunes.apple.com/app/idYOUR_APP_ID";
			}
		}

		string BP2content = msg + " #bowlingparadise2 " + url;
	}
	// Wraper for ChartBoost Plugin

	//Cache Interstitial
	public void cacheInterstitial(CBLocation location)
	{
		if(isFREEApp)
		{
			chartboostScript.cacheInterstitial(location);
		}
	}

	//Has Cached Interstitial
	public bool hasCachedInterstitial(CBLocation location)
	{
		if(isFREEApp)
		{
			return chartboostScript.hasCachedInterstitial(location);
		}

		return false;
	}

	//Show Interstitial
	public void CBshowInterstitial(CBLocation location)
	{
		if(isFREEApp)
		{
			chartboostScript.showInterstitial(location);
		}
	}

	//Show Moreapp ad
	public void showMoreApps()
	{
		if(isFREEApp)
		{
			chartboostScript.showMoreApps();
		}
	}

	//make cache for more app, and ready for show
	public void cacheMoreApps()
	{
		if(isFREEApp)
		{
			chartboostScript.cacheMoreApps();
		}
	}

	// Wraper for AdMob
	public void requestInterstitial()
	{
		if(isFREEApp)
		{
			adScript.requestInterstitial();
		}
	}

	/// <summary>
	/// Answers false in the paid build without consulting adScript.
	/// </summary>
	public bool isInterstitialReady()
	{
		if(isFREEApp)
		{
			return adScript.isInterstitialReady();
		}
		
		return false;
	}


	public void createTopBannerIfNotExist()
	{
		if(isFREEApp)
		{
			adScript.createTopBannerIfNotExist();
		}
	}

	public void createBottomBannerIfNotExist()
	{
		if(isFREEApp)
		{
			adScript.createBottomBannerIfNotExist();
		}
	}

	public void displayInterstitial()
	{
		if(isFREEApp)
		{
			adScript.displayInterstitial();
		}
	}

	public void createBannerBottom()
	{
		if(isFREEApp)
		{
			adScript.createBannerBottom();
		}	
	}

	public void createBannerTop()
	{
		if(isFREEApp)
		{
			adScript.createBannerTop();
		}		
	}

	public void showBanner()
	{
		if(isFREEApp)
		{
			adScript.showBanner();
		}
	}

	public void hideBanner()
	{
		if(isFREEApp)
		{
			adScript.hideBanner();
		}
	}

	public void destroyBanner()
	{
		if(isFREEApp)
		{
			adScript.destroyBanner();
		}
	}

	// END Wraper for AdMob

	public void printSelectedPin()
	{
		if( isTestingOnly==false )
			return;

		Debug.Log("Manager.printSelectedPin");

		if( m_selectedPinIds == null ) {
			Debug.Log("Manager.m_selectedPinIds == null - return");
			return;
		}

		for( int i=0; i<m_selectedPinIds.Length; i++ ) {
			Debug.Log("Pin :" + i + " : " + m_selectedPinIds[i] );
		}
	}


	public void SetCurrentPlayerScore( int score )
	{
		currentPlayerScore = score;
	}

	public int GetCurrentPlayerScore()
	{
		return currentPlayerScore;
	}

	/// <summary>
	/// Sizes the array from BallManager.Instance.count() and fills it with zeros, so no ball starts
	/// out selected. count() is called again on every loop test.
	/// </summary>
	private void createSelectedBallIds()
	{
		m_selectedBallIds =  new int[BallManager.Instance.count()];

		for( int i=0; i<BallManager.Instance.count(); i++ ) {
			m_selectedBallIds[i] = 0;
		}

	}

	private void createSelectedPinIds()
	{
		m_selectedPinIds =  new int[PinManager.Instance.count()];

		for( int i=0; i<PinManager.Instance.count(); i++ ) {
			m_selectedPinIds[i] = 0;
		}
	}

	/// <summary>
	/// Creates the array on first use. Indices at or beyond its length answer false rather than
	/// throwing; with 5 pins, for example, idx 7 gives false. Only a stored value of exactly 1
	/// counts as selected.
	/// </summary>
	public bool isSelectedPin( int idx )
	{
		if( m_selectedPinIds==null ) {
			createSelectedPinIds();
		}

		if( idx >= m_selectedPinIds.Length )
			return false;

		return ( m_selectedPinIds[idx]==1 );
	}

	public bool isSelectedBall( int idx )
	{
		if( m_selectedBallIds==null ) {
			createSelectedBallIds();
		}

		if( idx >= m_selectedBallIds.Length )
			return false;

		return ( m_selectedBallIds[idx]==1 );
	}

	/// <summary>
	/// Indices at or past the array length are ignored silently. val is stored as given, but
	/// isSelectedPin treats only 1 as selected, so storing 2 reads back as not selected.
	/// </summary>
	public void setSelectedPin( int idx, int val )
	{
		if( m_selectedPinIds==null )
			createSelectedPinIds();

		if( idx < m_selectedPinIds.Length ) {
			m_selectedPinIds[idx] = val;
		}

	}

	/// <summary>
	/// Guarantees at least one selected pin by marking index 0 when no entry equals 1. While the
	/// array is still null it does nothing, and unlike setSelectedPin it never creates the array.
	/// </summary>
	public void setDefaultPin()
	{
		bool bOk = false;

		if( m_selectedPinIds != null )
		{
			for (int i=0; i<m_selectedPinIds.Length; i++ ) {
				if ( m_selectedPinIds[i] == 1 ) {
					bOk = true;
					break;
				}
			}

			if ( bOk == false ) {
				m_selectedPinIds[0] = 1;
			}

		}
	}

	/// <summary>
	/// Same rule for balls: index 0 is marked only when no entry equals 1, and a null array is left
	/// untouched.
	/// </summary>
	public void setDefaultBall()
	{
		bool bOk = false;

		if( m_selectedBallIds != null )
		{
			for (int i=0; i<m_selectedBallIds.Length; i++ ) {
				if ( m_selectedBallIds[i] == 1 ) {
					bOk = true;
					break;
				}
			}

			if ( bOk == false ) {
				m_selectedBallIds[0] = 1;
			}
		}
	}

	public void setSelectedBall( int idx, int val )
	{
		if( m_selectedBallIds==null ) {
			createSelectedBallIds();
		}

		if( idx < m_selectedBallIds.Length ) {
			m_selectedBallIds[idx] = val;
		}
	}

	/// <summary>
	/// Copies into a fresh array, so later changes to the caller's array do not leak in. The stored
	/// length follows ids rather than PinManager's count, and later range checks use that length.
	/// </summary>
	public void savePinSelection( int[] ids )
	{
		m_selectedPinIds =  new int[ids.Length];

		for(int i=0; i<ids.Length; i++ ) {
			m_selectedPinIds[i] = ids[i];
		}
	}

	public void saveBallSelection( int[] ids )
	{
		m_selectedBallIds =  new int[ids.Length];

		for(int i=0; i<ids.Length; i++ ) {
			m_selectedBallIds[i] = ids[i];
		}
	}

	/// <summary>
	/// Fills the caller's array, and positions beyond the stored length become 0. When the array
	/// had to be created here, index 0 is forced to 1 in both arrays so that the first pin is the
	/// default. For example, with no earlier selection and an ids array of length 4, the result is
	/// {1,0,0,0} and the stored entry 0 becomes 1.
	/// </summary>
	public void getPinSelection( int[] ids )
	{
		bool bCreateIds = false;

		if( m_selectedPinIds==null ) {
			createSelectedPinIds();
			bCreateIds = true;
		}

		for(int i=0; i<ids.Length; i++ ) {
			ids[i] = 0;

			// The length test covers caller arrays that are longer than the stored selection. The
			// null test cannot fail here, because the array is created above when it was missing.
			if( m_selectedPinIds != null && i < m_selectedPinIds.Length )
				ids[i] = m_selectedPinIds[i];
		}

		if( bCreateIds )
		{
			ids[0] = 1;
			m_selectedPinIds[0] = 1;
		}
	}

	/// <summary>
	/// Mirrors getPinSelection for balls, including forcing index 0 to 1 when the array is created
	/// here.
	/// </summary>
	public void getBallSelection( int[] ids )
	{
		bool bCreateIds = false;

		if( m_selectedBallIds==null ) {
			createSelectedBallIds();
			bCreateIds = true;
		}

		for(int i=0; i<ids.Length; i++ ) {
			ids[i] = 0;

			if( m_selectedBallIds != null && i < m_selectedBallIds.Length ) {
				ids[i] = m_selectedBallIds[i];
			}
		}

		if( bCreateIds ) {
			ids[0] = 1;
			m_selectedBallIds[0] = 1;
		}
	}
					
	public bool allowMultiPlayer()
	{
		return m_allowMultiplayer;
	}

	/// <summary>
	/// Changes only the in-memory flag; nothing is written to PlayerPrefs here.
	/// </summary>
	public void SetMultiPlayer( bool flg )
	{
		m_allowMultiplayer = flg;
	}

	public bool CanShowAds()
	{
		return m_canShowAds;
	}

	public void SetShowAds( bool flg )
	{
		m_canShowAds = flg;
	}
	
	public CPUMode getCPUMode()
	{
		return cpuMode;
	}
	
	/// <summary>
	/// Persists the new mode at once, so the choice survives a restart through LoadCPUMode.
	/// </summary>
	public void setCPUMode(CPUMode mode)
	{
		cpuMode = mode;
		SaveCPUMode();
	}

	/// <summary>
	/// Every play method here is gated on SoundFxOn, and the strings are MasterAudio sound group
	/// names.
	/// </summary>
	public void playBallCreateSound()
	{
		if( SoundFxOn() ) {
			MasterAudio.PlaySound("scifi laser gun10");
		}
	}

	// handle looping sound
	public void playRollingSound()
	{
		if( SoundFxOn() ) {
			MasterAudio.PlaySound("Bowling-BallRoll_long_2");
		}
	}

	public void stopRollingSound()
	{
		if( SoundFxOn() ) {
			MasterAudio.StopSoundGroupOfTransform(null, "Bowling-BallRoll_long_2");
		}
	}

	public void playStrikeSound()
	{
		if( SoundFxOn() ) {
			MasterAudio.PlaySound("applause_short");
		}
	}

	public bool CanShowInterstitial()
	{
		return showInterstitial;
	}

	public void SetShowInterstitial( bool flg )
	{
		showInterstitial = flg;
	}

	public bool isAllowedSwipe()
	{
		return allowedSwipe;
	}
	
	public void SetAllowedSwipe( bool flg )
	{
		allowedSwipe = flg;
		SaveAllowSwipe();
	}
	
	public bool isAllowedTilt()
	{
		return allowedTilt;
	}
	
	public void SetAllowedTilt( bool flg )
	{
		allowedTilt = flg;
		SaveAllowTilt();
	}
	
	/// <summary>
	/// Stores the flag as the text "true" or "false" rather than as an int.
	/// </summary>
	private void SaveAllowSwipe()
	{
		if( allowedSwipe ) {
			PlayerPrefs.SetString("AllowSwipe", "true");
		}
		else {
			PlayerPrefs.SetString("AllowSwipe", "false");
		}
	}
	
	/// <summary>
	/// Any value other than "false", including a missing key, is read as true, so swipe defaults to
	/// on.
	/// </summary>
	private void LoadAllowSwipe()
	{
		string v = PlayerPrefs.GetString("AllowSwipe");
		
		if( v=="false" ) 
			allowedSwipe = false;		
		else 
			allowedSwipe = true;
	}
		
		
	private void SaveAllowTilt()
	{
		if( allowedTilt ) {
			PlayerPrefs.SetString("AllowTilt", "true");
		}
		else {
			PlayerPrefs.SetString("AllowTilt", "false");
		}
	}
	
	/// <summary>
	/// Like LoadAllowSwipe, anything but "false" is read as true, even though the allowedTilt field
	/// itself starts out false.
	/// </summary>
	private void LoadAllowTilt()
	{
		string v = PlayerPrefs.GetString("AllowTilt");
		
		if( v=="false" ) 
			allowedTilt = false;		
		else 
			allowedTilt = true;
	}
	
	public void SetDestCameraMode( DestCameraMode m )
	{
		destCameraMode = m;
		SaveDestCameraMode();
	}

	private void SaveCPUMode()
	{
		PlayerPrefs.SetInt("CPUMode", (int)cpuMode);
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, and 0 matches no member, so the mode stays
	/// Easy. A stored 3 gives HardToWin, while an out-of-range value such as 7 falls back to Easy.
	/// </summary>
	private void LoadCPUMode() {
		
		int v = PlayerPrefs.GetInt("CPUMode");
		cpuMode = CPUMode.Easy;
		if (v==(int)CPUMode.Easy )
			cpuMode = CPUMode.Easy;
		else if (v==(int)CPUMode.Challenging)
			cpuMode = CPUMode.Challenging;
		else if (v==(int)CPUMode.HardToWin)
			cpuMode = CPUMode.HardToWin;
	}
	
	/// <summary>
	/// Writes 1 for Follow and 2 for any other mode, matching the enum values.
	/// </summary>
	private void SaveDestCameraMode() {
		
		if( destCameraMode == DestCameraMode.Follow ) {
			PlayerPrefs.SetInt("DestCameraMode", 1);
		}
		else {
			PlayerPrefs.SetInt("DestCameraMode", 2);
		}
	}
	
	/// <summary>
	/// Only a stored 2 selects Static. A missing key reads as 0 and therefore gives Follow.
	/// </summary>
	private void LoadDestCameraMode() {
		
		int v = PlayerPrefs.GetInt("DestCameraMode");
		
		if( v==2 ) {
			destCameraMode = DestCameraMode.Static;
		}
		else {
			destCameraMode = DestCameraMode.Follow;
		}
	}
	
	public DestCameraMode GetDestCameraMode() {
		return destCameraMode;
	}

	public ScoreCalc GetScoreCalc()
	{
		return scoreCalc;
	}

	/// <summary>
	/// Only the exact, case-sensitive names "SCIFIC" and "UNDERSEA" are locked; every other string
	/// is unlocked.
	/// </summary>
	public bool isLockedLocation(string location)
	{
		if(location == "SCIFIC")
			return true;
		else if( location == "UNDERSEA" )
			return true;

		return false;
	}

	/// <summary>
	/// tiltAllowed is separate from allowedTilt, which SetAllowedTilt persists. No method here sets
	/// tiltAllowed back to false.
	/// </summary>
	public void EnableTilt() {
		tiltAllowed = true;
	}

	public bool TiltEnabled() {
		return tiltAllowed;
	}

	// Clear Save data.
	public void ResetData() {
		bowlingHighestScore.score = 0;
		bowlingHighestScore.strike = 0;
		SaveBowlingScore();

	}

	private void LoadData()
	{
		// The beach score key serves as the first-run marker. When it is absent, SaveData writes
		// the defaults and loading is skipped entirely.
		if( !PlayerPrefs.HasKey("Bowling_beach_highest_score") ) {
			Debug.Log("SaveData then return");
			SaveData();
			return;
		}

		Debug.Log("Start LoadData");

		// LoadPlayerMode and LoadPlayerNames need scoreCalc, which Awake creates before calling
		// LoadData. LoadMusic also applies the loaded value through SetMusic.
		LoadBowlingScore();
		LoadMusic();
		LoadPlayerMode();
		LoadPlayerNames();
		LoadSoundFX();
		LoadDestCameraMode();
		LoadAllowSwipe();
		LoadAllowTilt();
		LoadCPUMode();
	}

	/// <summary>
	/// Writes each settings group with its own Save method. The CPU mode key is not written here,
	/// so after a first run LoadCPUMode finds no key and falls back to Easy.
	/// </summary>
	private void SaveData() {
		SaveBowlingScore();
		SaveMusic();
		SavePlayerMode();
		SavePlayerNames();
		SaveSoundFX();
		SaveDestCameraMode();
		SaveAllowSwipe();
		SaveAllowTilt();
	}
	
	/// <summary>
	/// Uses the device's local hour, inclusive from 4 to 17. For example, 17:59 gives true, while
	/// 18:00 and 03:59 give false.
	/// </summary>
	public bool isNoonTime()
	{

		System.DateTime time = System.DateTime.Now;
		int hour = time.Hour;
		bool ret = false;

		if( hour >= 4 && hour <= 17 ) {
			ret = true;
		}

		return ret;
	}

	/// <summary>
	/// Unmutes the playlists but, unlike SetMusic, does not save the music preference.
	/// </summary>
	public void PlayMusic() {
		MasterAudio.UnmuteAllPlaylists();
		musicOn = true;
	}

	/// <summary>
	/// Maps the loaded scene name to a leaderboard ID, and a scene with no matching branch submits
	/// nothing. There is no branch for Bowling_mushroom, although SaveBowlingScore does track that
	/// scene.
	/// </summary>
	public void SubmitScore(int score)
	{
		if(Application.loadedLevelName == "Bowling_beach")
		{
			googleGameService.submitScore(score, "leaderboard_beach");
		}
		else if(Application.loadedLevelName == "Bowling_sky_island_rope") 
		{
			googleGameService.submitScore(score, "leaderboard_sky_island_location");
		}
		else if(Application.loadedLevelName == "Bowling_scific_big") 
		{
			googleGameService.submitScore(score, "leaderboard_scifi_location");
		}
		else if (Application.loadedLevelName == "Bowling_desert") 
		{
			googleGameService.submitScore(score, "leaderboard_desert_location");
		}
		else if(Application.loadedLevelName == "Bowling_space_challenge")
		{
			googleGameService.submitScore(score, "leaderboard_space_challenge_location");
		}
		else if (Application.loadedLevelName == "Bowling_space_violet") 
		{
			googleGameService.submitScore(score, "leaderboard_space_location");
		}
		else if (Application.loadedLevelName == "Bowling_undersea") 
		{
			googleGameService.submitScore(score, "leaderboard_undersea_location");
		}

	}

	public void ShowLeaderboard()
	{
		googleGameService.showLeaderBoards();
	}

	public void ShowAchievement()
	{
		googleGameService.showAchivmentsUI();
	}


	/// <summary>
	/// Passes the strike count straight to the Google Play wrapper.
	/// </summary>
	public void SubmitAchievement(int strikes)
	{
		googleGameService.SubmitAchievement(strikes);
	}

	public void StopMusic() {
		MasterAudio.MuteAllPlaylists();
		musicOn = false;
	}

	public void RegisterListener()
	{
	}

	void Start() {
	}


	void OnEnable() {
	}
	
	void OnDisable() {
	}

	/// <summary>
	/// This is the only event handler in this class that changes state. It sets the flag returned
	/// by both IsGameCenterAvailable and IsPlayerAuthenticated; the other handlers only log.
	/// </summary>
	private void serviceReadyEvent() {
		Debug.Log("serviceReadyEvent");
		m_gameServiceReady = true;
	}
	
	private void serviceNotReadyEvent(string param) {
		Debug.Log("serviceNotReadyEvent: " + param);
	}

	private void playerAliasReceivedEvent(string playerAlias) {
		Debug.Log("playerAliasReceivedEvent: " + playerAlias);
	}
	

	private void playerAliasFailedEvent(string error) {
		Debug.Log("playerAliasFailedEvent: " + error);
	}
	
	private void submitScoreFailedEvent(string param) {
		Debug.Log("submitScoreFailedEvent: " + param);
	}
	
	private void submitScoreSucceededEvent() {
		Debug.Log("submitScoreSucceededEvent");
	}
	
	private void requestLeaderboardsFailedEvent(string param) {
		Debug.Log("requestLeaderboardsFailedEvent: " + param);
	}

	private void loadIconFailedEvent(string param) {
		Debug.Log("loadIconFailedEvent: " + param);
	}
	
	private void loadIconSucceededEvent(string file) {
		Debug.Log("loadIconSucceededEvent: " + file);
	}



	private void onAlreadySynchronizedEvent(){
		Debug.Log("onAlreadySynchronizedEvent");
	}

	private void onConflictDeferralEvent(){
		Debug.Log("onConflictDeferralEvent");
	}

	private void onGameUploadSuccessEvent(){
		Debug.Log("onGameUploadSuccessEvent");
	}

	private void onSynchronizeFailureEvent(string error){
		Debug.Log("onSynchronizeFailureEvent: " + error);
	}

	private void onNewGameDataEvent(){
		Debug.Log("onNewGameDataEvent");
	}


	private void onPlayerCancelledEvent(){
		Debug.Log("onPlayerCancelledEvent");
	}

	private void onRevertFailureEvent(string error){
		Debug.Log("onRevertFailureEvent: " + error);
	}

	private void onRevertedGameDataEvent(){
		Debug.Log("onRevertedGameDataEvent");
	}



	/// <summary>
	/// Both this method and IsPlayerAuthenticated return m_gameServiceReady rather than the
	/// isGameCenterAvailable or isPlayerAuthenticated fields.
	/// </summary>
	public bool IsGameCenterAvailable() 
	{
		return m_gameServiceReady;
	}
	
	public bool IsPlayerAuthenticated()
	{
		return m_gameServiceReady;
	}

	/// <summary>
	/// Updates the current scene's best only when the new score is strictly greater, then writes
	/// all eight bests. For example, with a beach best of 180, a score of 150 changes nothing,
	/// while 200 stores 200 and saves it. An unknown scene name is ignored.
	/// </summary>
	public void SaveBowlingScore( int score )
	{
		if(Application.loadedLevelName == "Bowling_beach") 
		{
			if(bowling_beach_highest_score < score)
			{
				bowling_beach_highest_score = score;
				SaveBowlingScore();
			}
		}
		else if(Application.loadedLevelName == "Bowling_sky_island_rope") 
		{
			if(bowling_sky_island_highest_score < score)
			{
				bowling_sky_island_highest_score = score;
				SaveBowlingScore();
			}
		}
		else if(Application.loadedLevelName == "Bowling_scific_big") 
		{
			if(bowling_scific_highest_score < score)
			{
				bowling_scific_highest_score = score;
				SaveBowlingScore();
			}
		}
		else if(Application.loadedLevelName == "Bowling_desert") 
		{
			if(bowling_desert_highest_score < score)
			{
				bowling_desert_highest_score = score;
				SaveBowlingScore();
			}
		}
		else if(Application.loadedLevelName == "Bowling_space_challenge") 
		{
			if(bowling_space_challenge_highest_score < score)
			{
				bowling_space_challenge_highest_score = score;
				SaveBowlingScore();
			}
		}
		else if(Application.loadedLevelName == "Bowling_space_violet") 
		{
			if(bowling_space_highest_score < score)
			{
				bowling_space_highest_score = score;
				SaveBowlingScore();
			}
		}
		else if(Application.loadedLevelName == "Bowling_mushroom") 
		{
			if(bowling_mushroom_highest_score < score)
			{
				bowling_mushroom_highest_score = score;
				SaveBowlingScore();
			}
		}
		else if(Application.loadedLevelName == "Bowling_undersea") 
		{
			if(bowling_undersea_highest_score < score)
			{
				bowling_undersea_highest_score = score;
				SaveBowlingScore();
			}
		}
	}




	/// <summary>
	/// Uses the same scene-to-field mapping as SaveBowlingScore(int) and returns 0 for any other
	/// scene.
	/// </summary>
	public int GetHighestScoreCurrentLevel()
	{
		if(Application.loadedLevelName == "Bowling_beach") 
		{
			return bowling_beach_highest_score;
		}
		else if(Application.loadedLevelName == "Bowling_sky_island_rope") 
		{
			return bowling_sky_island_highest_score;
		}
		else if(Application.loadedLevelName == "Bowling_scific_big") 
		{
			return bowling_scific_highest_score;
		}
		else if(Application.loadedLevelName == "Bowling_desert") 
		{
			return bowling_desert_highest_score;
		}
		else if(Application.loadedLevelName == "Bowling_space_challenge") 
		{
			return bowling_space_challenge_highest_score;
		}
		else if(Application.loadedLevelName == "Bowling_space_violet") 
		{
			return bowling_space_highest_score;
		}
		else if(Application.loadedLevelName == "Bowling_mushroom") 
		{
			return bowling_mushroom_highest_score;
		}
		else if(Application.loadedLevelName == "Bowling_undersea") 
		{
			return bowling_undersea_highest_score;
		}

		return 0;
	}

	public void GetBowlingHigestScore( out int score, out int strike )
	{
		score = bowlingHighestScore.score;
		strike = bowlingHighestScore.strike;
	}
	
	public bool IsHighGraphic()
	{
		return isHighGraphic;
	}
	
	public bool IsHighResolution()
	{
		return isHighResolution;
	}
	
	public bool SoundFxOn()
	{
		return soundOn;
	}
	
	public bool MusicOn()
	{
		return musicOn;
	}
	
	/// <summary>
	/// Sets the field first so that SaveMusic writes the new value, and applies the mute state to
	/// all MasterAudio playlists.
	/// </summary>
	public void SetMusic( bool flag )
	{
		musicOn = flag;

		if( musicOn ) {
			MasterAudio.UnmuteAllPlaylists();
		} else {
			MasterAudio.MuteAllPlaylists();
		}
		SaveMusic();
	}

	/// <summary>
	/// Reapplies the current music and sound flags to MasterAudio. Because it goes through the
	/// setters, it also rewrites both preferences.
	/// </summary>
	public void SetMasterAudio()
	{
		SetMusic( musicOn );
		SetSoundFx( soundOn );
	}


	/// <summary>
	/// Mutes or unmutes the "SoundFX" bus. The play methods above also check soundOn before
	/// playing, so both layers follow this flag.
	/// </summary>
	public void SetSoundFx( bool flag )
	{
		soundOn = flag;

		if( soundOn ) {
			MasterAudio.UnmuteBus("SoundFX");
		} else {
			MasterAudio.MuteBus("SoundFX");
		}
		SaveSoundFX();
	}
		
	private void SaveMusic()
	{
		if( musicOn ) {
			PlayerPrefs.SetString("Music", "true");
		}
		else {
			PlayerPrefs.SetString("Music", "false");
		}
	}
	
	/// <summary>
	/// Only "true" turns music on, so a missing key leaves it off, which is the opposite default to
	/// swipe and tilt. SetMusic then applies the value and saves it back.
	/// </summary>
	private void LoadMusic()
	{
		string v = PlayerPrefs.GetString("Music");
		
		if( v=="true" ) 
			musicOn = true;		
		else 
			musicOn = false;
		
		SetMusic( musicOn );
	}

	private void SaveShowAds()
	{
		if( m_canShowAds ) {
			PlayerPrefs.SetString("CanShowAds", "true");
		}
		else {
			PlayerPrefs.SetString("CanShowAds", "false");
		}
	}
	
	/// <summary>
	/// Anything other than "false" is read as true, so ads default to allowed.
	/// </summary>
	private void LoadShowAds()
	{
		string v = PlayerPrefs.GetString("CanShowAds");
		
		if( v=="false" ) 
			m_canShowAds = false;		
		else 
			m_canShowAds = true;
	}

	private void SaveMultiPlayer()
	{
		if( m_allowMultiplayer ) {
			PlayerPrefs.SetString("AllowMultiPlayer", "true");
		}
		else {
			PlayerPrefs.SetString("AllowMultiPlayer", "false");
		}
	}
	
	/// <summary>
	/// Only "true" enables multiplayer; any other value or a missing key disables it.
	/// </summary>
	private void LoadMultiPlayer()
	{
		string v = PlayerPrefs.GetString("AllowMultiPlayer");
	
		if( v=="true" ) 
			m_allowMultiplayer = true;		
		else 
			m_allowMultiplayer = false;
	}

	private void SaveSoundFX()
	{
		if( soundOn ) {
			PlayerPrefs.SetString("SoundFX", "true");
		}
		else {
			PlayerPrefs.SetString("SoundFX", "false");
		}
	}
	
	/// <summary>
	/// Only "true" turns sound on. Unlike LoadMusic, this does not touch MasterAudio; SetSoundFx or
	/// SetMasterAudio applies the mute state.
	/// </summary>
	private void LoadSoundFX()
	{
		string v = PlayerPrefs.GetString("SoundFX");
		
		if( v=="true" ) 
			soundOn = true;		
		else 
			soundOn = false;
	}
	
	/// <summary>
	/// Only LandscapeLeft is saved under its own name. Every other orientation, portrait included,
	/// is saved as "LandscapeRight".
	/// </summary>
	private void SaveScreenOrientation()
	{
		if( screenOrientation == UnityEngine.ScreenOrientation.LandscapeLeft ) {
			PlayerPrefs.SetString("ScreenOrientation", "LandscapeLeft");
		}
		else {
			PlayerPrefs.SetString("ScreenOrientation", "LandscapeRight");
		}
	}	
	
	/// <summary>
	/// These exact key strings, including the lowercase "bowling_" on two of them, must match
	/// LoadBowlingScore. The beach key also serves as LoadData's first-run marker.
	/// </summary>
	private void SaveBowlingScore()
	{
		PlayerPrefs.SetInt("Bowling_beach_highest_score", bowling_beach_highest_score);
		PlayerPrefs.SetInt("Bowling_sky_island_highest_score", bowling_sky_island_highest_score);
		PlayerPrefs.SetInt("bowling_scific_highest_score", bowling_scific_highest_score);
		PlayerPrefs.SetInt("Bowling_desert_highest_score", bowling_desert_highest_score);
		PlayerPrefs.SetInt("Bowling_space_challenge_highest_score", bowling_space_challenge_highest_score);
		PlayerPrefs.SetInt("Bowling_space_highest_score", bowling_space_highest_score);
		PlayerPrefs.SetInt("Bowling_mushroom_highest_score", bowling_mushroom_highest_score);
		PlayerPrefs.SetInt("bowling_undersea_highest_score", bowling_undersea_highest_score);


	}

	/// <summary>
	/// Reads the names through GetScoreCalc, so it must run after Awake has created scoreCalc.
	/// </summary>
	public void SavePlayerNames()
	{
		PlayerPrefs.SetString("Player1Name", GetScoreCalc().GetPlayer1Name());
		PlayerPrefs.SetString("Player2Name", GetScoreCalc().GetPlayer2Name());
		PlayerPrefs.SetString("Player3Name", GetScoreCalc().GetPlayer3Name());
		PlayerPrefs.SetString("Player4Name", GetScoreCalc().GetPlayer4Name());
	}

	/// <summary>
	/// An empty stored name, or a missing key, falls back to "Player N" for the matching slot.
	/// </summary>
	public void LoadPlayerNames()
	{
		string v = PlayerPrefs.GetString("Player1Name");

		if( v == string.Empty )
		{
			GetScoreCalc().SetPlayer1Name("Player 1");
		}
		else 
		{
			GetScoreCalc().SetPlayer1Name(v);
		}

		v = PlayerPrefs.GetString("Player2Name");
		
		if( v == string.Empty )
		{
			GetScoreCalc().SetPlayer2Name("Player 2");
		}
		else 
		{
			GetScoreCalc().SetPlayer2Name(v);
		}

		v = PlayerPrefs.GetString("Player3Name");
		
		if( v == string.Empty )
		{
			GetScoreCalc().SetPlayer3Name("Player 3");
		}
		else 
		{
			GetScoreCalc().SetPlayer3Name(v);
		}

		v = PlayerPrefs.GetString("Player4Name");
		
		if( v == string.Empty )
		{
			GetScoreCalc().SetPlayer4Name("Player 4");
		}
		else 
		{
			GetScoreCalc().SetPlayer4Name(v);
		}
	}

	/// <summary>
	/// Clamps the mode to the range 1 to 5 and writes the corrected value back into scoreCalc
	/// before saving. For example, a mode of 0 is both stored and saved as 1.
	/// </summary>
	public void SavePlayerMode()
	{
		int playerMode = (int)GetScoreCalc().GetPlayerMode();
		
		if(playerMode < 1 || playerMode > 5)
		{
			playerMode = 1;
			GetScoreCalc().SetPlayerMode((ScoreCalc.PlayerMode)playerMode);
		}
			
		PlayerPrefs.SetInt("PlayerMode", playerMode);
	}

	private void LoadPlayerMode()
	{
		// A missing key reads as 0, which the range check turns into mode 1.
		int playerMode = PlayerPrefs.GetInt("PlayerMode");
		
		if(playerMode < 1 || playerMode > 5)
		{
			playerMode = 1;
		}

		GetScoreCalc().SetPlayerMode((ScoreCalc.PlayerMode)playerMode);
	}

	private void LoadBowlingScore()
	{
		bowling_beach_highest_score = PlayerPrefs.GetInt("Bowling_beach_highest_score");
		bowling_sky_island_highest_score = PlayerPrefs.GetInt("Bowling_sky_island_highest_score");
		bowling_scific_highest_score = PlayerPrefs.GetInt("bowling_scific_highest_score");
		bowling_desert_highest_score = PlayerPrefs.GetInt("Bowling_desert_highest_score");
		bowling_space_challenge_highest_score = PlayerPrefs.GetInt("Bowling_space_challenge_highest_score");
		bowling_space_highest_score = PlayerPrefs.GetInt("Bowling_space_highest_score");
		bowling_mushroom_highest_score = PlayerPrefs.GetInt("Bowling_mushroom_highest_score");
		bowling_undersea_highest_score = PlayerPrefs.GetInt("bowling_undersea_highest_score");
	}
	
	/// <summary>
	/// Applies the orientation to the screen immediately and saves it. GetScreenOrientation returns
	/// the cached field, not Screen.orientation.
	/// </summary>
	public void SetScreenOrienation( UnityEngine.ScreenOrientation orientation )
	{
		screenOrientation = orientation;
		Screen.orientation = orientation;
		SaveScreenOrientation();
	}
	
	public UnityEngine.ScreenOrientation GetScreenOrientation()
	{
		return screenOrientation;
	}
	

	void Update()
	{
	}
}
