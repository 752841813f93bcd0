/*
 * Runs one bowling lane: it sets the sky lighting and score state on load, places a new ball when
 * the game asks for one, turns the player's touch or mouse swipe (or a computed CPU aim) into
 * force and torque on that ball, and moves the cameras while it rolls. Update is the hub:
 * createBall, cameraControl and the steering and swipe code all read and write the shared flags
 * needCreateBall, isBallExist and hasThrow and the spawned ball gobj. A ball is only placed after
 * CanCreateNewBall sets needCreateBall, and only thrown after it exists. The overrides
 * RefreshResult, FillScoreUI and PrepareNextPlayer read the current player's frame data from
 * ScoreCalc to draw the score table and pass the turn on.
 */
using UnityEngine;
using System.Collections.Generic;

public class BowlingScript : BaseBowlingScript {

	public TOD_Sky sky;

	public GameObject HUD;

	/// <summary>
	/// Set in Awake, so with the default limitMinAngle of 84 the swipe angle is clamped to the
	/// range 84 to 96 degrees, symmetric about 90 (straight down the lane).
	/// </summary>
	private float limitMaxAngle; // 180f - limitMinAngle

	public bool isMovingBase; 

	public float tod = 12f;

	/// <summary>
	/// Smallest swipe angle kept after the foul check; swipes between noActionHorizontalAngle and
	/// this value are pulled up to it rather than rejected.
	/// </summary>
	public float limitMinAngle = 84f;
	/// <summary>
	/// Range for the Easy CPU aim; the random value is truncated to an int, so 87 to 93 gives
	/// whole-degree aims clustered about 90.
	/// </summary>
	public float cpuMinAngle = 87f;
	public float cpuMaxAngle = 93f;
    /// <summary>
    /// Integer Random.Range excludes its upper bound, so the CPU force falls in 7800 to 9199.
    /// </summary>
    public int cpuMinForce = 7800;
    public int cpuMaxForce = 9200;
    public float delayCreateFirstFrame = 1f;

	/// <summary>
	/// Once the thrown ball's z drops below this value, Update stops the rolling sound; the ball
	/// travels toward negative z.
	/// </summary>
	public float stopRollingSoundAtZ = -41f;

	/// <summary>
	/// In follow camera mode the destination camera sits this many units behind the ball on z.
	/// </summary>
	public float followDistance = 22;
	/// <summary>
	/// Awake overwrites this with 4, which is the value the swipe maths uses.
	/// </summary>
	private float x_angle_factor = 1.5f; // for change horizontal angle
	public bool isBallContinuousDynamic;
	public float torqueConst = 7.0f;
	
	public float resetDuration = 7.0f;

	public Vector3 destCameraStatic = new Vector3 (0, 6, -18); 

	public Vector3 destCameraStartPos = new Vector3 (0, 6f, 40f); // for depth field camera
	public Vector3 destCameraToPos = new Vector3 (0, 6, -18); // for depth field camera

	private float smoothTimeDestCamera = 1; //for enable depth field camera

    public GameObject fireworkAll;

    public InGameMenu inGameMenuScript;

    public BowlingSetScript bowlingSet;
	public GameObject bowlingSetGroup;

	public float ballLifeTime = 5.0f;

	public float timeScale = 1.0f;
	public int ySign = 1;
	/// <summary>
	/// Base throw force chosen by UpdateDestCamForceMode from the two mode values below; the swipe
	/// speed is added on top of it.
	/// </summary>
	private float force = 20.0f;
	public float forceDestCamFollowMode = 6400;
	public float forceDestCamStaticMode = 6400;
	public float spinTorque = 10;
	/// <summary>
	/// Swipes slower than this many pixels per second are ignored; swipes shorter than
	/// noActionDistance pixels vertically are ignored or treated as a sideways drag.
	/// </summary>
	public float noActionVelocity = 250.0f;
	public float noActionDistance = 50.0f;
	/// <summary>
	/// Swipes flatter than this many degrees from horizontal (in either direction) count as a foul
	/// and throw nothing; Awake also turns it into yxAngleRatio for the drag test.
	/// </summary>
	public float noActionHorizontalAngle = 55.0f;
	/// <summary>
	/// Upper and lower x limits for dragging the placed ball sideways; the "Left" value is the
	/// larger one, so it acts as the maximum.
	/// </summary>
	public float ballLimitXMoveLeft = 2.7f;
	public float ballLimitXMoveRight = -2.7f;

	public bool allowMoveHorizontal = true;
	public float horizontalMoveScale = 80.0f;
	
	/// <summary>
	/// Swipe speed is clamped to this range before becoming force, so totalForce = force + velocity
	/// * velocityConst; with a base force of 6400 it runs from 6940 to 10900.
	/// </summary>
	public float minVelocity = 300.0f;
	public float maxVelocity = 2500.0f;
	public float velocityConst = 1.8f;
	public float adjConst = 1.0f;
    public float timeAtDestCamera = 6.0f;
	
	/// <summary>
	/// In static camera mode the destination camera switches on while the ball is between this z
	/// and endOfBaseZ.
	/// </summary>
	public float startDestCameraAtZ = -15.0f;
	public float endOfBaseZ = -25.0f;
	public bool enableSunSunset;
	
	public GameObject FPS;
	
	public GameObject slowDeviceObj_1;
	public GameObject slowDeviceObj_2;
	public GameObject slowDeviceObj_3;
	
	public bool hasLowerFloor;
	public bool smoothCameraFollow;
	
	public Transform ballObject;
	public Vector3 mainCamera_newLoc;
	public Transform ControlLimitLine;
	private float limitConttrol_z;
	
	public GameObject noonSetup;
	public GameObject sunsetSetup;

	//*****************************
	//testing
	//*****************************
	private int maxFrame = 10;
	//*****************************

	public float fireworkDisplayTime = 3.0f;

	/// <summary>
	/// Time of the last throw.
	/// </summary>
	private float startCountReset;

	public bool destCameraFollowY;
	private float s_scale = 1.0f;
	
	/// <summary>
	/// Working position and SmoothDamp velocity for the follow camera; the velocity persists
	/// between frames because SmoothDamp updates it by reference.
	/// </summary>
	private Vector3 tmpDestCameraLoc = new Vector3 (0, 0, 0);
	private Vector3 destCameraVelocity = new Vector3 (0, 0, 0);
	private bool startTimeCountDestCam;
	
	private Vector3 mainCamera_origLoc;

	/// <summary>
	/// Filled by bowlingSet.GetPinsExist, one entry per pin in pin-number order (index 0 is pin 1);
	/// a 0 entry is shown as a hidden pin in the triangle display and a 1 entry counts as standing
	/// in countMatched.
	/// </summary>
	private int[] pins_left = new int[10];
	/// <summary>
	/// Separate copy filled just before a CPU aim, so the CPU target search does not disturb
	/// pins_left.
	/// </summary>
	private int[] cpu_pins_left = new int[10];
	
	public Transform startObject;
    public Transform lauchBase;
    public Vector3 origLocation;

    private Vector3 hitLocation;
	private Vector2 firstPoint;
	private Vector2 lastPoint;
	/// <summary>
	/// Direction of the throw; it is not normalized, and its magnitude comes from totalForce in
	/// throwBall.
	/// </summary>
	public Vector3 vectorForce;
	public float totalForce;
    public float tan;
	public float angle;
    public float vertAngle;
	private float distance;
	private float startTime;
	private float endTime;
	private float totalTime;
	public float velocity;
	public float touchVelocity;
	
	public bool start_kinematic;

	public Camera mainCamera;
	public Camera destCamera;
	private bool isBegan;
	private Time timeCount;
    /// <summary>
    /// hasThrow is false from ball creation until throwBall; needCreateBall is set by
    /// CanCreateNewBall (directly or after a delay) and cleared when a ball is spawned.
    /// </summary>
    private bool hasThrow;
    private bool needCreateBall;

    private Transform gobj;
    /// <summary>
    /// Name of the spawned ball, compared against raycast hits in Hit so that only a touch on this
    /// ball or on the launch base starts a swipe.
    /// </summary>
    private string thowObjName;

	/// <summary>
	/// Last pointer position used for the sideways drag; it only moves on after a drag step is
	/// applied, so small movements add up.
	/// </summary>
	private Vector2 prevPoint;
	private bool movingObject;

	public float tiltForce = 2200f;
	public float horizontalForce = 5f;
	public float limitXHorForce = 20f;

	/// <summary>
	/// Steering vector for the rolling ball; only x is ever set, and createBall zeroes it for each
	/// new ball.
	/// </summary>
	private Vector3 dir = Vector3.zero;
	
	/// <summary>
	/// tan(noActionHorizontalAngle), about 1.43 for 55 degrees, used to decide whether a drag is
	/// mostly sideways.
	/// </summary>
	private float yxAngleRatio;

	private float startShowDestCamTime;
	
	/// <summary>
	/// True from createBall until BallDestroyed; createBall will not spawn another ball while it is
	/// set.
	/// </summary>
	bool isBallExist;

	int materialIdx;

	/// <summary>
	/// Cleared on the first unpaused Update as well as by ScoreDisplayReady, so the player names
	/// are only written if ScoreDisplayReady runs before that frame.
	/// </summary>
	private bool firsttime = true;

	Manager manager;
	bool isHighGraphic, isHighResolution;
	
	private float waitTimeToCreateBall = 1.0f;
	
	private bool showOption;
	
	private bool show_tutorial;

	private bool hasMoveLowerFloor;

	private bool showEndGame;

	private bool isNoon = true;
	
	public bool isPause;

	public GameObject ballEffect;

	/// <summary>
	/// Aim table for the CPU, built once in Awake by initCPUMode; its order decides ties during the
	/// target search.
	/// </summary>
	List<CPUmatchedPattern> cpuPattern = new List<CPUmatchedPattern>();

	private ScoreCalc.playerClass currentPlayer;

	/// <summary>
	/// Pairs a comma-separated list of pin numbers with the pin the CPU should aim at when that
	/// group is the best match among the standing pins.
	/// </summary>
	private class CPUmatchedPattern
	{
		private string pattern;
		private int hitPin;
		
		public CPUmatchedPattern(string pat, int hit)
		{
			pattern = pat;
			hitPin = hit;
		}
		
		/// <summary>
		/// The count is the number of standing pins whose number is one of the pattern's numbers.
		/// </summary>
		public int countMatched(int[] pins)
		{
			// Both sides are wrapped in commas so that a pin number only matches a whole entry:
			// for pattern "3,10" the text ",3,10," contains ",10," but not ",1,". With pins 3 and
			// 10 standing the count is 2.
			int num = 0;
			for (int i = 0; i < 10; i++) {
				if (pins[i] == 1)
				{
					string pin = "" + (i+1);
					if (("," + pattern + ",").Contains("," + pin + ","))
					{
						num++;
					}
				}
			}
			return num;
		}
		
		public int getHitPin()
		{
			return hitPin;
		}
	}

	void Awake()
	{
		// Replaces the field initializer; the swipe angle formula divides the horizontal swipe
		// distance by this, so a larger value makes throws less sensitive to sideways motion.
		x_angle_factor = 4.0f;

		ballManager = BallManager.Instance;

		manager = Manager.Instance;
			
		// The free build picks noon or sunset lighting from the manager; any other build always
		// starts at noon.
		if (manager.IsFREEApp()) {

			if (manager.isNoonTime()) {
				TODNoon();
			} else {
				TODSunset();
			}

		} else {
			TODNoon();
		}

		if (HUD)
			HUD.SetActive (true);


		// Both helpers read manager, so they must run after it is assigned above.
		setupTestingOnly ();
		setupSlowDevice ();

		Screen.orientation = ScreenOrientation.Portrait;
		
		// Computed once; with the default 55 degrees this is about 1.43.
		yxAngleRatio = Mathf.Tan (Mathf.Deg2Rad * noActionHorizontalAngle);

		limitMaxAngle = 180f - limitMinAngle;
		// Saved so EndThrow and ResetCycle can put the main camera back after a sideways drag has
		// shifted it.
		mainCamera_origLoc = mainCamera.transform.position;
		
		if (manager) {
			isHighGraphic = manager.IsHighGraphic();
			isHighResolution = manager.IsHighResolution();

			// The score state is reset and players are set up each time the scene loads, and the
			// first player's turn is taken before any ball exists.
			scoreCalc = manager.GetScoreCalc();
			scoreCalc.Reset();
			scoreCalc.SetupPlayer();

			currentPlayer = scoreCalc.GetNextPlayer();

			smoothTimeDestCamera = 1.25f;
		}
		
		// Must come after manager is read, because the camera mode decides both the base force and
		// where the destination camera starts.
		UpdateDestCamForceMode();
		
		limitConttrol_z = ControlLimitLine.position.z;
		
		// Gives the template ball a reference to this script; createBall sets the same reference
		// again on each copy it spawns.
		ballObject.GetComponent<BallScript>().SetBowlingScript (gameObject.GetComponent<BowlingScript>());

		if (scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode) {
			isBallExist = false;
		} 

		// The CPU aim table is only needed, and only built, in CPU mode.
		if (scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.CPUMode) {
			initCPUMode();
		}
	}

	void Start () {

		manager.SetMasterAudio ();		
		// set ball selection again (might be changed when enter ball selection)

		BallManager.Instance.reloadSelection();
		SetNewBallSkin();

		if (!manager.IsFREEApp()) {
			inGameMenuScript.SetEnableSunSunset (enableSunSunset);
        }

        if (fireworkAll)
		     fireworkAll.SetActive(false);

        if (start_kinematic)
			ballObject.rigidbody.isKinematic = true;
		
        // The start marker's position is kept for later and the marker itself is hidden;
        // createBall spawns new balls at its transform.
        if(startObject)
        {
			origLocation = startObject.transform.position;
			startObject.gameObject.active = false;
		}

		bowlingSet.SetHighGraphic (isHighGraphic);
		
		// The pin group is hidden and the first frame is built after delayCreateFirstFrame
		// seconds; when starting paused, tourEnd does the same later.
		if (!isPause) {
			bowlingSetGroup.SetActive (false);

			vp_Timer.In (delayCreateFirstFrame, OnCreateFirstFrame, m_firstFrameTimer);
		}

		//centralized banner	

		if (manager.IsFREEApp ()) {

			if (scoreCalc.GetPlayerMode () == ScoreCalc.PlayerMode.SingleMode) {
				manager.createBannerTop ();
			} else {
				manager.destroyBanner ();
			}

			if (manager.CanShowInterstitial ()) {	
				if (manager.isInterstitialReady ()) {

					manager.displayInterstitial ();

				} else {
				
					if (manager.hasCachedInterstitial (CBLocation.INGAME)) {
						manager.CBshowInterstitial (CBLocation.INGAME);
					}
				}

				manager.SetShowInterstitial (false);
			}
	
			manager.cacheMoreApps();
			manager.requestInterstitial();
			manager.cacheInterstitial (CBLocation.INGAME);
		} 

	}
	
	/// <summary>
	/// Hides up to three optional scene objects on devices the manager reports as slow; any of them
	/// may be left unassigned.
	/// </summary>
	public void setupSlowDevice ()
	{
		if (manager.IsSlowDevice ()) {
	
			if (slowDeviceObj_1 != null)
				slowDeviceObj_1.SetActive (false);
			
			if (slowDeviceObj_2 != null)
				slowDeviceObj_2.SetActive (false);
			
			if (slowDeviceObj_3 != null)
				slowDeviceObj_3.SetActive (false);

		}
	}
	
	/// <summary>
	/// Shows the frame-rate display only when the manager reports a testing build.
	/// </summary>
	public void setupTestingOnly ()
	{
		if (FPS) {		
			if (manager.IsTestingOnly ()) {
				FPS.SetActive (true);
			} else {
				FPS.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// Scheduled from Start through m_firstFrameTimer; shows the pin group again and builds the
	/// first rack.
	/// </summary>
	public void OnCreateFirstFrame ()
	{
		bowlingSetGroup.SetActive(true);
		bowlingSet.CreateNewFrame ();
	}

	/// <summary>
	/// Does nothing without a sky component; otherwise switches the scene objects and sets the sky
	/// to hour 17.7 with fixed atmosphere, sun and cloud values.
	/// </summary>
	public override void TODSunset ()
	{
		if (sky) {
		
			if (noonSetup != null)
				noonSetup.SetActive (false);
			
			if (sunsetSetup != null)
				sunsetSetup.SetActive (true);

			sky.Cycle.Hour = 17.7f;

			sky.Atmosphere.RayleighMultiplier = 7.47f;
			sky.Atmosphere.MieMultiplier = 2.27f;
			sky.Atmosphere.Brightness = 0.76f;
			sky.Atmosphere.Contrast = 2.87f;
			sky.Atmosphere.Directionality = 0.64f;
			sky.Atmosphere.Haziness = 0.24f;
			sky.Atmosphere.Fogginess = 0.0f;
			sky.Day.SunMeshSize = 1.83f;
			sky.Day.SunLightIntensity = 0.3f;
			sky.Day.AmbientIntensity = 0.73f;
			sky.Day.ShadowStrength = 1.0f;
			sky.Day.SkyMultiplier = 1.0f;
			sky.Day.CloudMultiplier = 1.0f;

			sky.Clouds.Density = 1.0f;
			sky.Clouds.Sharpness = 1.9f;
			sky.Clouds.Brightness = 1.0f;

			isNoon = false;

		}
	}
	
	/// <summary>
	/// Uses the same settings as TODSunset except for hour 19; it also marks the scene as not noon.
	/// StartFirewworks calls it.
	/// </summary>
	public override void TODNight ()
	{
		if (sky) {
		
			if (noonSetup != null)
				noonSetup.SetActive (false);
			
			if (sunsetSetup != null)
				sunsetSetup.SetActive (true);

			sky.Cycle.Hour = 19f;

			sky.Atmosphere.RayleighMultiplier = 7.47f;
			sky.Atmosphere.MieMultiplier = 2.27f;
			sky.Atmosphere.Brightness = 0.76f;
			sky.Atmosphere.Contrast = 2.87f;
			sky.Atmosphere.Directionality = 0.64f;
			sky.Atmosphere.Haziness = 0.24f;
			sky.Atmosphere.Fogginess = 0.0f;
			sky.Day.SunMeshSize = 1.83f;
			sky.Day.SunLightIntensity = 0.3f;
			sky.Day.AmbientIntensity = 0.73f;
			sky.Day.ShadowStrength = 1.0f;
			sky.Day.SkyMultiplier = 1.0f;
			sky.Day.CloudMultiplier = 1.0f;
			
			sky.Clouds.Density = 1.0f;
			sky.Clouds.Sharpness = 1.9f;
			sky.Clouds.Brightness = 1.0f;

			isNoon = false;
		}
	}
	
	/// <summary>
	/// Sets the sky to hour 11 with lighter atmosphere values and marks the scene as noon; without
	/// a sky component nothing changes, isNoon included.
	/// </summary>
	public override void TODNoon ()
	{
		if (sky) {

			if (noonSetup != null)
				noonSetup.SetActive (true);
			
			if (sunsetSetup != null)
				sunsetSetup.SetActive (false);

			sky.Cycle.Hour = 11f;
			
			sky.Atmosphere.RayleighMultiplier = 2.19f;
			sky.Atmosphere.MieMultiplier = 0.0f;
			sky.Atmosphere.Brightness = 0.78f;
			sky.Atmosphere.Contrast = 1.64f;
			sky.Atmosphere.Directionality = 0.5f;
			sky.Atmosphere.Haziness = 0.3f;
			sky.Atmosphere.Fogginess = 0.0f;
			sky.Day.SunMeshSize = 1.0f;
			sky.Day.SunLightIntensity = 0.24f;
			sky.Day.AmbientIntensity = 0.62f;
			sky.Day.ShadowStrength = 1.0f;
			sky.Day.SkyMultiplier = 1.0f;
			sky.Day.CloudMultiplier = 1.0f;
			
			sky.Clouds.Density = 1.0f;
			sky.Clouds.Sharpness = 1.76f;
			sky.Clouds.Brightness = 1.3f;

			isNoon = true;
		}
	}
	
	public bool IsNoon ()
	{
		return isNoon;
	}

	void initCPUMode()
	{
		// Challenging mode uses 18 patterns and any other CPU mode uses 36. Single-pin entries
		// come first, so when only one pin stands the CPU aims straight at it.
		if (manager.getCPUMode() == Manager.CPUMode.Challenging) {
			CPUmatchedPattern pat1 = new CPUmatchedPattern("1", 1);
			cpuPattern.Add(pat1);
		
			CPUmatchedPattern pat2 = new CPUmatchedPattern("2", 2);
			cpuPattern.Add (pat2);
			
			CPUmatchedPattern pat3 = new CPUmatchedPattern("3", 3);
			cpuPattern.Add (pat3);
			
			CPUmatchedPattern pat4 = new CPUmatchedPattern("4", 4);
			cpuPattern.Add (pat4);
			
			CPUmatchedPattern pat5 = new CPUmatchedPattern("5", 5);
			cpuPattern.Add (pat5);
			
			CPUmatchedPattern pat6 = new CPUmatchedPattern("6", 6);
			cpuPattern.Add (pat6);
			
			CPUmatchedPattern pat7 = new CPUmatchedPattern("7", 7);
			cpuPattern.Add (pat7);
			
			CPUmatchedPattern pat8 = new CPUmatchedPattern("8", 8);
			cpuPattern.Add (pat8);
			
			CPUmatchedPattern pat9 = new CPUmatchedPattern("9", 9);
			cpuPattern.Add (pat9);
			
			CPUmatchedPattern pat10 = new CPUmatchedPattern("10", 10);
			cpuPattern.Add (pat10);
			
			// Multi-pin patterns can aim at a pin outside their own list, as here where pins 2 and
			// 7 send the ball at pin 4.
			CPUmatchedPattern pat11 = new CPUmatchedPattern("2,7", 4);
			cpuPattern.Add (pat11);
			
			CPUmatchedPattern pat12 = new CPUmatchedPattern("3,10", 6);
			cpuPattern.Add (pat12);
			
			CPUmatchedPattern pat13 = new CPUmatchedPattern("4,6", 4);
			cpuPattern.Add (pat13);
			
			CPUmatchedPattern pat14 = new CPUmatchedPattern("6,9,10", 6);
			cpuPattern.Add (pat14);
			
			CPUmatchedPattern pat15 = new CPUmatchedPattern("1,3,5,6,9,10", 3);
			cpuPattern.Add (pat15);
			
			CPUmatchedPattern pat16 = new CPUmatchedPattern("4,7,8", 4);
			cpuPattern.Add (pat16);
			
			CPUmatchedPattern pat17 = new CPUmatchedPattern("1,2,4,5,7,8", 2);
			cpuPattern.Add (pat17);
			
			CPUmatchedPattern pat18 = new CPUmatchedPattern("1,2,3,4,5,6", 1);
			cpuPattern.Add (pat18);
			
		} else {
			CPUmatchedPattern pat1 = new CPUmatchedPattern("1", 1);
			cpuPattern.Add(pat1);
			
			CPUmatchedPattern pat2 = new CPUmatchedPattern("2", 2);
			cpuPattern.Add (pat2);
			
			CPUmatchedPattern pat3 = new CPUmatchedPattern("3", 3);
			cpuPattern.Add (pat3);
			
			CPUmatchedPattern pat4 = new CPUmatchedPattern("4", 4);
			cpuPattern.Add (pat4);
			
			CPUmatchedPattern pat5 = new CPUmatchedPattern("5", 5);
			cpuPattern.Add (pat5);
			
			CPUmatchedPattern pat6 = new CPUmatchedPattern("6", 6);
			cpuPattern.Add (pat6);
			
			CPUmatchedPattern pat7 = new CPUmatchedPattern("7", 7);
			cpuPattern.Add (pat7);
			
			CPUmatchedPattern pat8 = new CPUmatchedPattern("8", 8);
			cpuPattern.Add (pat8);
			
			CPUmatchedPattern pat9 = new CPUmatchedPattern("9", 9);
			cpuPattern.Add (pat9);
			
			CPUmatchedPattern pat10 = new CPUmatchedPattern("10", 10);
			cpuPattern.Add (pat10);
			
			CPUmatchedPattern pat11 = new CPUmatchedPattern("2,7", 4);
			cpuPattern.Add (pat11);
			
			CPUmatchedPattern pat12 = new CPUmatchedPattern("3,10", 6);
			cpuPattern.Add (pat12);
			
			CPUmatchedPattern pat13 = new CPUmatchedPattern("4,6", 4);
			cpuPattern.Add (pat13);
			
			CPUmatchedPattern pat19 = new CPUmatchedPattern("7,8", 4);
			cpuPattern.Add (pat19);
			
			CPUmatchedPattern pat20 = new CPUmatchedPattern("9,10", 6);
			cpuPattern.Add (pat20);
			
			CPUmatchedPattern pat21 = new CPUmatchedPattern("3,6", 3);
			cpuPattern.Add (pat21);
			
			CPUmatchedPattern pat22 = new CPUmatchedPattern("6,10", 6);
			cpuPattern.Add (pat22);
			
			CPUmatchedPattern pat23 = new CPUmatchedPattern("1,3", 9);
			cpuPattern.Add (pat23);
			
			CPUmatchedPattern pat24 = new CPUmatchedPattern("1,2", 8);
			cpuPattern.Add (pat24);
			
			CPUmatchedPattern pat25 = new CPUmatchedPattern("2,4", 8);
			cpuPattern.Add (pat25);
			
			CPUmatchedPattern pat26 = new CPUmatchedPattern("4,7", 4);
			cpuPattern.Add (pat26);
			
			CPUmatchedPattern pat27 = new CPUmatchedPattern("2,4,7", 4);
			cpuPattern.Add (pat27);
			
			CPUmatchedPattern pat28 = new CPUmatchedPattern("3,6,10", 6);
			cpuPattern.Add (pat28);
			
			CPUmatchedPattern pat29 = new CPUmatchedPattern("1,2,4", 2);
			cpuPattern.Add (pat29);
			
			CPUmatchedPattern pat30 = new CPUmatchedPattern("1,3,6", 3);
			cpuPattern.Add (pat30);
			
			CPUmatchedPattern pat31 = new CPUmatchedPattern("4,7,8", 4);
			cpuPattern.Add (pat31);
			
			CPUmatchedPattern pat32 = new CPUmatchedPattern("6,9,10", 6);
			cpuPattern.Add (pat32);
			
			CPUmatchedPattern pat33 = new CPUmatchedPattern("2,4,7,8", 4);
			cpuPattern.Add (pat33);
			
			CPUmatchedPattern pat34 = new CPUmatchedPattern("3,6,9,10", 6);
			cpuPattern.Add (pat34);
			
			CPUmatchedPattern pat35 = new CPUmatchedPattern("4,7,6,10", 4);
			cpuPattern.Add (pat35);
			
			CPUmatchedPattern pat36_2 = new CPUmatchedPattern("3,6,7,10", 6);
			cpuPattern.Add (pat36_2);
			
			CPUmatchedPattern pat36 = new CPUmatchedPattern("2,4,7,10", 4);
			cpuPattern.Add (pat36);
			
			CPUmatchedPattern pat37 = new CPUmatchedPattern("2,4,5,7,8",2);
			cpuPattern.Add (pat37);
			
			CPUmatchedPattern pat38 = new CPUmatchedPattern("3,5,6,9,10", 3);
			cpuPattern.Add (pat38);
			
			CPUmatchedPattern pat39 = new CPUmatchedPattern("1,2,4,5,7,8", 2);
			cpuPattern.Add (pat39);
			
			CPUmatchedPattern pat40 = new CPUmatchedPattern("1,3,5,6,9,10", 3);
			cpuPattern.Add (pat40);
			
			CPUmatchedPattern pat41 = new CPUmatchedPattern("1,2,4,5,7,8,9", 2);
			cpuPattern.Add (pat41);
			
			CPUmatchedPattern pat42 = new CPUmatchedPattern("1,3,5,6,8,9,10",3);
			cpuPattern.Add (pat42);
			
			CPUmatchedPattern pat43 = new CPUmatchedPattern("1,2,3,4,5,7,8,9", 2);
			cpuPattern.Add (pat43);
			
			CPUmatchedPattern pat44 = new CPUmatchedPattern("1,2,3,5,6,8,9,10", 3);
			cpuPattern.Add (pat44);
			
			CPUmatchedPattern pat45 = new CPUmatchedPattern("1,2,3,4,5,6,7,8,9", 1);
			cpuPattern.Add (pat45);
			
		}
	}
	


	/// <summary>
	/// Picks the pattern that covers the most standing pins. For example, with only pins 6, 9 and
	/// 10 standing, "6,9,10" scores 3 first and the later "1,3,5,6,9,10" only ties, so the target
	/// is pin 6.
	/// </summary>
	int getHitPinChallengingMode()
	{
		int max_matched = 0;
		int matchedPin = 1;
		bool allDown = true;
			
		// If every entry is nonzero (a full rack), the loop finds no 0, and pin 1 is returned
		// without searching.
		for (int i = 0; i < 10; i++)
		{
			if (cpu_pins_left[i] == 0)
			{
				allDown = false;
				break;
			}
		}
		
		if (allDown)
		{
			return matchedPin;
		}
		
		foreach (CPUmatchedPattern matched in cpuPattern) {
			int num = matched.countMatched(cpu_pins_left);
			// The strict comparison keeps the earliest pattern on a tie; if no pattern matches any
			// standing pin, pin 1 is returned.
			if (num > max_matched)
			{
				max_matched = num;
				matchedPin = matched.getHitPin();
			}
		}
		
		print ("Target pin: " + matchedPin);
		
		return matchedPin;
	}
	
	/// <summary>
	/// Runs the same search as getHitPinChallengingMode; only the cpuPattern table built for the
	/// mode differs.
	/// </summary>
	int getHitPinHardToWinMode()
	{
		int max_matched = 0;
		int matchedPin = 1;
		bool allDown = true;
			
		for (int i = 0; i < 10; i++)
		{
			if (cpu_pins_left[i] == 0)
			{
				allDown = false;
				break;
			}
		}
		
		if (allDown)
		{
			return matchedPin;
		}
		
		foreach (CPUmatchedPattern matched in cpuPattern) {
			int num = matched.countMatched(cpu_pins_left);
			if (num > max_matched)
			{
				max_matched = num;
				matchedPin = matched.getHitPin();
			}
		}
		
		print ("Target pin: " + matchedPin);
		
		return matchedPin;
	}
	
	
	/// <summary>
	/// Turns a target pin into a throw angle from the ball's start position, where 90 means
	/// straight down the lane. It also writes the field angle, which CreateCPUForce then overwrites
	/// with the returned value.
	/// </summary>
	float getAngle(int pin)
	{
		Vector3 pinLoc = bowlingSet.getPinLoc(pin);
		Vector3 baseLoc = startObject.position;
		
		// Jitters the start x by up to one unit either way, so aims at the same pin vary from
		// throw to throw.
		baseLoc.x += Random.Range(-1f, 1f);
		

		
		// An equal x means a straight throw; an equal z would divide by zero, so both cases return
		// 90.
		if (pinLoc.x == baseLoc.x || pinLoc.z == baseLoc.z)
		{
			return 90;
		}
		
		// Example: a pin 1 unit further along x and 20 units further along negative z gives
		// tanAngle -0.05, an atan of about -2.86 degrees, and a return value of about 92.86.
		float tanAngle = (pinLoc.x - baseLoc.x) / (pinLoc.z - baseLoc.z);
		
		// When the base moves, 2.5 degrees is subtracted from the atan, which raises the returned
		// angle by 2.5.
		if (isMovingBase) {
			angle = Mathf.Atan (tanAngle)*Mathf.Rad2Deg - 2.5f;
		} else {
			angle = Mathf.Atan (tanAngle)*Mathf.Rad2Deg;
		}

		return 90-angle;
	}
	 
	public override bool IsPause ()
	{
		return isPause;
	}
	
	/// <summary>
	/// Clearing isBegan drops any swipe in progress, so a touch that started before a pause cannot
	/// complete a throw afterwards.
	/// </summary>
	public override void Pause (bool flag)
	{
		isPause = flag;
		isBegan = false;
	}
	
	/// <summary>
	/// Follow mode uses forceDestCamFollowMode and starts the destination camera at
	/// destCameraStartPos; every other case, including a missing manager, uses the static values.
	/// </summary>
	public override void UpdateDestCamForceMode()
	{
		if (manager && manager.GetDestCameraMode () == Manager.DestCameraMode.Follow) {
			force = forceDestCamFollowMode;
			destCamera.transform.position = destCameraStartPos;
		} else {
			force = forceDestCamStaticMode;
			destCamera.transform.position = destCameraStatic;
		}
	}
	
	/// <summary>
	/// Showing the pin group here also ends the early return in Update for scenes with a lower
	/// floor.
	/// </summary>
	public void SetMoveLowerFloor (bool flg)
	{
		bowlingSetGroup.SetActive(true);
		hasMoveLowerFloor = flg;
	}
	
	/// <summary>
	/// The ball and pin back buttons resume play and re-skin; unlike OnBallSelectionBackButton and
	/// OnPinSelectionBackButton, they do not reload or save the selection first.
	/// </summary>
	public override void ButtonPressed (string name)
	{
		if (name == "OptionButton") {
	
			showOption = true;

		} else if (name == "BallSelectionBackButton") {
			
			inGameMenuScript.Resume();
			isPause = false;
			SetNewBallSkin ();
		
		} else if (name == "PinSelectionBackButton") {
			
			inGameMenuScript.Resume();
			isPause = false;

			bowlingSet.SetNewPinSkin();
			
		}
	}

	public void OnPinSelectionBackButton ()
	{
		PinManager.Instance.reloadSelection();

		PinManager.Instance.saveSelection();

		inGameMenuScript.Resume();
		isPause = false;
		
		bowlingSet.SetNewPinSkin();
    }

	public void OnBallSelectionBackButton ()
	{
		BallManager.Instance.reloadSelection();
		
		BallManager.Instance.saveSelection();
		
		inGameMenuScript.Resume();
		isPause = false;
		
		SetNewBallSkin ();
	}
	
	/// <summary>
	/// Returns false only while a ball is placed and waiting to be thrown, with no new ball
	/// pending.
	/// </summary>
	public override bool CanShowContinueButton ()
	{
		if (isBallExist && !needCreateBall && !hasThrow) {
			return false;
		}
		
		return true;
	}
	
	public void SetupOption ()
	{
		showOption = true;
	}
	
	
	private void PromptPlayer ()
	{
		inGameMenuScript.setPlayerNameTurn (scoreCalc.GetPromptPlayer());
	}

	/// <summary>
	/// Cancels the ball lifetime timer, then asks ScoreCalc to score the roll from
	/// bowlingSet.Count. The plain pin count is shown only when the roll is neither a spare nor a
	/// strike.
	/// </summary>
	public override void RefreshResult ()
	{	

		m_ballLifeTimer.Cancel();
		
		if (currentPlayer != null) {
			
			int result = 0;
			string showText = string.Empty;
			scoreCalc.CalResult(currentPlayer, bowlingSet.Count, out result, out showText);
			
			if (!isSpare () && !isStrike()) {
				inGameMenuScript.showPinCount (result);
			}

			if (isStrike() && showText != string.Empty) { 
				inGameMenuScript.showStrikeName (showText);
			}

			GetPinsLeft();
			FillPinsTriangle();
			
			// A finished frame gets a new rack unless every player is done; otherwise the standing
			// pins are settled for the next ball.
			if (currentPlayer.needNewFrame) {
				if (!scoreCalc.IsAllEnd()) {
					bowlingSet.CreateNewFrame ();
				}
			} else {
				bowlingSet.StablisePins();
			}
		}
		
		return;
		
	}
	
	public override bool isGutter ()
	{
		if (currentPlayer != null && currentPlayer.isGutter)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// At game end the current frame is checked. Otherwise the previous frame is checked, but only
	/// once a new frame is needed and that frame's firstBall is 0; in every other case the answer
	/// is false.
	/// </summary>
	public override bool isStrike ()
	{
		if (currentPlayer != null && currentPlayer.isEndGame) {
			return currentPlayer.Scores[currentPlayer.frameNumber].isStrike;
		} else if (currentPlayer != null 
		           && currentPlayer.frameNumber > 0 
		           && currentPlayer.needNewFrame 
		           && currentPlayer.Scores[currentPlayer.frameNumber-1].firstBall == 0) {
			return currentPlayer.Scores[currentPlayer.frameNumber-1].isStrike;
		}
		
		return false;
	}
	
	/// <summary>
	/// Like isStrike, but outside game end it checks the previous frame whenever the player is on a
	/// first ball.
	/// </summary>
	public override bool isSpare ()
	{
		if (currentPlayer != null && currentPlayer.isEndGame) {
			return currentPlayer.Scores[currentPlayer.frameNumber].isSpare;
		} else if (currentPlayer != null 
		           && currentPlayer.frameNumber > 0 
		           && currentPlayer.isFirstBall) {
			return currentPlayer.Scores[currentPlayer.frameNumber-1].isSpare;
		}
		
		return false;
	}

	public override void ShowEndGameScreen ()
	{
			inGameMenuScript.ShowEndGame();
	}

	public void FireworksEnd ()
	{
		ShowEndGameScreen();	
		fireworkAll.SetActive (false);
	}

	/// <summary>
	/// Only acts once the current player's frame or game has ended. It then passes the turn, or,
	/// when everyone is done, hides the menus and plays the fireworks, going straight to the end
	/// screen when there is no fireworks object.
	/// </summary>
	public override void PrepareNextPlayer ()
	{
		if (currentPlayer != null) {
			if (currentPlayer.needNewFrame || currentPlayer.isEndGame) {
				
				if (!scoreCalc.IsAllEnd()) {
					currentPlayer = scoreCalc.GetNextPlayer();
					PromptPlayer();
				} else {

					inGameMenuScript.HideAll();

					if (fireworkAll) {

                        manager.destroyBanner();

						StartFirewworks();

                    } else {

						ShowEndGameScreen();

                    }
		
				} 
			}
		}
	}
	
	private void GetPinsLeft ()
	{
		bowlingSet.GetPinsExist (pins_left);
	}

		
	/// <summary>
	/// Shows the pin triangle and hides each pin whose entry is 0; entry i controls pin i + 1.
	/// </summary>
	public override void FillPinsTriangle ()
	{	
		
		if (inGameMenuScript == null)  {
			return;
		}
		
		inGameMenuScript.showTrianglePin (true);
		
		bowlingSet.GetPinsExist (pins_left);

		for (int i = 0; i < 10; i++) {
			
			if (pins_left [i] == 0) {
				inGameMenuScript.hidePin (i + 1, true);
			} else {
				inGameMenuScript.hidePin (i + 1, false);	
			}
			
		}
	}
		
	/// <summary>
	/// Single-player games show no player names. The names are written only while firsttime is
	/// still set.
	/// </summary>
	public override void ScoreDisplayReady ()
	{
		if (scoreCalc.GetPlayerMode () == ScoreCalc.PlayerMode.SingleMode) {
			return;
		}
		
		if (firsttime) {
			
			inGameMenuScript.setPlayerNameTurn(currentPlayer.playerName);
			
			inGameMenuScript.setPlayerName(currentPlayer.playerName);
			firsttime = false;
			
		}
	}
	
	/// <summary>
	/// Single-player mode waits waitTimeToCreateBall seconds after CanCreateNewBall; Update
	/// compares against this timestamp before setting needCreateBall.
	/// </summary>
	private bool startWaitToCreateBall;
	private float startWaitToCreateBallTime;

	public override void CanCreateNewBall ()
	{	
		if (scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode) {
			startWaitToCreateBall = true;
			startWaitToCreateBallTime = Time.time;
		} else {
			needCreateBall = true;
		}
	}
	
	public override void FillScoreUI ()
	{
		FillScoreUI(currentPlayer);
	}
	
	/// <summary>
	/// Redraws the whole table for one player. Indexes 0 to 8 are normal frames, 9 is the tenth
	/// frame, and 10 and 11 hold the bonus balls, which are written into the tenth frame's second
	/// and third cells. For example, three strikes in the tenth put "X" in cell_10_1, cell_10_2 and
	/// cell_10_3.
	/// </summary>
	private void FillScoreUI (ScoreCalc.playerClass player) 
	{
		if (player == null) {
			return;
		}
		
		inGameMenuScript.ClearAllCells ();
		
		// The name shown is currentPlayer's, not player's; the public overload passes
		// currentPlayer, so the two are the same there.
		inGameMenuScript.setPlayerName(currentPlayer.playerName);
		// The total is rebuilt from scratch on each call, counting only the ten frames whose score
		// is set (not -1); the bonus balls count through the tenth frame's score.
		player.totalScore = 0; 

		string cellName;

		for (int i = 0; i <= player.frameNumber; i++) {
		
			
			// Tenth frame: "X" in the first cell for a strike, the count and "/" for a spare, and
			// otherwise the counts once the player is past the first ball, with "-" for zero pins.
			if (i == 9) {
				
				if (player.Scores [i].isStrike) {
					cellName = "cell_" + (i + 1) + "_1";
					inGameMenuScript.SetCellValue(cellName, "X");
				
				} else if (player.Scores [i].isSpare) {
					cellName = "cell_" + (i + 1) + "_1";
					inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
					
					cellName = "cell_" + (i + 1) + "_2";
					inGameMenuScript.SetCellValue(cellName, "/");
					
				} else if (!player.isFirstBall) {
					
					cellName = "cell_" + (i + 1) + "_1";
					
					if (player.Scores [i].firstBall != 0) {
						inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
					} else {
						inGameMenuScript.SetCellValue(cellName, "-");
					}
					
					
					if (player.Scores [i].scores != -1) {
						
						if (player.Scores [i].isSpare) {
							cellName = "cell_" + (i + 1) + "_2";
							inGameMenuScript.SetCellValue(cellName, "/");
							
						} else {
							
							cellName = "cell_" + (i + 1) + "_2";
							
							if (player.Scores [i].secondBall != 0) {
								inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].secondBall);
							} else {
								inGameMenuScript.SetCellValue(cellName, "-");
							}
						}
					}
				}
				
				if (player.Scores [i].scores != -1) {
					cellName = "total_" + (i + 1);
					inGameMenuScript.SetCellValue(cellName, "" + scoreCalc.SumScores (player, i));
				}
				
				
				
			} else if (i == 10) {
				
				if (player.Scores [i - 1].isStrike) { 
				
					if (player.Scores [i].isStrike) {
						cellName = "cell_" + 10 + "_2";
						inGameMenuScript.SetCellValue(cellName, "X");
						
					} else if (player.Scores [i].isSpare) {
						cellName = "cell_" + 10 + "_2";
						if (player.Scores [i].firstBall != 0) {
							inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
						} else {
							inGameMenuScript.SetCellValue(cellName, "-");
						}
					
						cellName = "cell_" + 10 + "_3";
						inGameMenuScript.SetCellValue(cellName, "/");
						
					} else if (player.Scores [i].scores == -1 && player.Scores [i].firstBall > 0) {
						cellName = "cell_" + 10 + "_2";
						if (player.Scores [i].firstBall != 0) {
							inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
						} else {
							inGameMenuScript.SetCellValue(cellName, "-");
						}
					
					} else if (player.Scores [i].scores != -1) {
						
						cellName = "cell_" + 10 + "_2";
						if (player.Scores [i].firstBall != 0) {
							inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
						} else {
							inGameMenuScript.SetCellValue(cellName, "-");
						}

						cellName = "cell_" + 10 + "_3";
						if (player.Scores [i].secondBall != 0) {
							inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].secondBall);
						} else {
							inGameMenuScript.SetCellValue(cellName, "-");
						}
					}
				
				} else if (player.Scores [i - 1].isSpare) {
			
					if (player.Scores [i].isStrike) {
						cellName = "cell_" + 10 + "_3";
						inGameMenuScript.SetCellValue(cellName, "X");
						
					} else if (!player.isFirstBall) {
						cellName = "cell_" + 10 + "_3";
						if (player.Scores [i].firstBall != 0) {
							inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
						} else {
							inGameMenuScript.SetCellValue(cellName, "-");
						}
						
					}
				}
				
			} else if (i == 11) {
				if (player.Scores [i].isStrike) {
					cellName = "cell_" + 10 + "_3";
					inGameMenuScript.SetCellValue(cellName, "X");
					
				} else if (!player.isFirstBall) {
					cellName = "cell_" + 10 + "_3";
					if (player.Scores [i].firstBall != 0) {
						inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
					} else {
						inGameMenuScript.SetCellValue(cellName, "-");
					}
					
					
				}
			} else {
				
				// Skips a frame that has no score, has no spare or strike, and where the player is
				// on a first ball, such as a frame that has not been bowled yet.
				if ((player.Scores [i].scores == -1 && player.isFirstBall) 
				    && !player.Scores [i].isSpare
				    && !player.Scores [i].isStrike) {
					continue;
					
				} else if (player.Scores [i].isStrike) {
					
					cellName = "cell_" + (i + 1) + "_1";
					inGameMenuScript.SetCellValue(cellName, "X");
				
				} else {
					
					cellName = "cell_" + (i + 1) + "_1";
					if (player.Scores [i].firstBall != 0) {
						inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].firstBall);
					} else {
						inGameMenuScript.SetCellValue(cellName, "-");
					}
					
					
					// The second cell is left empty only while the player is between balls and the
					// frame has no score, so a half-bowled frame shows just its first count.
					if (!(!player.isFirstBall && player.Scores [i].scores == -1)) {
						
						if (player.Scores [i].isSpare) {
							cellName = "cell_" + (i + 1) + "_2";
							inGameMenuScript.SetCellValue(cellName, "/");
							
						} else {
							
							cellName = "cell_" + (i + 1) + "_2";
							
							if (player.Scores [i].secondBall != 0) {
						
								inGameMenuScript.SetCellValue(cellName, "" + player.Scores [i].secondBall);
						
							} else {
							
								inGameMenuScript.SetCellValue(cellName, "-");
							}
						}
					}
				}
				
				if (player.Scores [i].scores != -1) {
					cellName = "total_" + (i + 1);
					inGameMenuScript.SetCellValue(cellName, "" + scoreCalc.SumScores (player, i));
				}
			}
			
			if (i < 10 && player.Scores [i].scores != -1) {
				player.totalScore += player.Scores [i].scores;
			}
			
		}
		
		
		// A zero total leaves the overall cell blank, for example before any frame has been
		// scored.
		if (player.totalScore > 0) {
			cellName = "total_all";
			inGameMenuScript.SetCellValue(cellName, "" + player.totalScore);
		}
	}

	/// <summary>
	/// Clearing this is what lets createBall spawn the next ball.
	/// </summary>
	public override void BallDestroyed ()
	{
		isBallExist = false;
	}

	public override bool IsAllEnd ()
	{
		return scoreCalc.IsAllEnd();
	}

	public override Manager GetManager ()
	{
		return manager;
	}

	/// <summary>
	/// Re-skins only a placed ball that has not yet been thrown; a rolling ball keeps its skin.
	/// </summary>
	private void SetNewBallSkin ()
	{
		int index = -1;
		if (isBallExist && !needCreateBall && !hasThrow) {
			index = ballManager.getStartBallIdx ();
			assignBallSkin(index);
		}
	}

	/// <summary>
	/// Applies the option's material, turns off the previous effect and turns on the new one; an
	/// effect's own material replaces the plain one on the ball.
	/// </summary>
	private void assignBallSkin (int idx)
	{
		BallOption selectedBall = ballManager.getBallOptAtIdx (idx);
		gobj.renderer.sharedMaterial = selectedBall.mat;
		
		if (ballEffect) {
			ballEffect.SetActive(false);
		}
		
		ballEffect = selectedBall.effect;	
		if (ballEffect) {		
			ballEffect.SetActive(true);
			gobj.renderer.sharedMaterial = ballEffect.renderer.sharedMaterial;
		}
		
		gobj.GetComponent<BallScript>().SetEffect(ballEffect);
	}
	
	void createBall ()
	{
		// A ball is spawned only when one is requested, the game is not over, no ball exists, and
		// the destination camera is off, so no ball appears while a throw is still being watched.
		if (needCreateBall && !scoreCalc.IsAllEnd() && !isBallExist && !destCamera.gameObject.active) {
		
			materialIdx = ballManager.getNexBallIdx ();
		
			// Spawns a copy of the template ball at the start marker; the copy's name is stored so
			// Hit can recognise touches on it.
			gobj = (Transform)Instantiate(ballObject, startObject.transform.position, startObject.rotation);
			gobj.GetComponent<BallScript>().bowlingScript = gameObject.GetComponent<BowlingScript>();
			gobj.GetComponent<BallScript>().lifeTime = ballLifeTime;

			BallOption selectedBall = ballManager.getBallOptAtIdx (materialIdx);
			gobj.renderer.sharedMaterial = selectedBall.mat;
			

			isBallExist = true;
			needCreateBall = false;
			thowObjName = gobj.name;

			// The ball's lifetime timer stays stopped until throwBall starts it.
			gobj.GetComponent<BallScript>().StopTimer();

			
			assignBallSkin (materialIdx);

			hasThrow = false;	
			gobj.GetComponent<TrailRenderer>().enabled = false;
			
			if (isBallContinuousDynamic) {
				gobj.rigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
			}
			

			GetPinsLeft();
			FillPinsTriangle();
			bowlingSet.ballCreated ();

			
			// On the CPU's turn the aim is computed and the ball thrown in the same frame it
			// appears.
			if (scoreCalc.GetPlayerMode () == ScoreCalc.PlayerMode.CPUMode && currentPlayer.playerName == scoreCalc.GetPlayerCPUName()) {
				CreateCPUForce ();
				throwBall ();
			}

            dir = Vector3.zero;
		}
		
	}
	
	/// <summary>
	/// In follow mode the destination camera takes over after a throw and trails the ball. In
	/// static mode it switches on once, at a fixed position, when the ball enters a z band near the
	/// pins. Both paths start the pin-counting timer at most once per throw.
	/// </summary>
	void cameraControl ()
	{
		if (manager && manager.GetDestCameraMode () == Manager.DestCameraMode.Follow) {
			if (hasThrow) {
				if (isBallExist && destCamera.transform.position.z > destCameraToPos.z) {
						
					if (!destCamera.gameObject.active) {
						inGameMenuScript.hideScoreTable(true, false);
						inGameMenuScript.showTrianglePin (false);
					}
					
					if (!destCamera.gameObject.active) {
						destCamera.gameObject.active = true;
					}
					mainCamera.gameObject.active = false;
					
					startTimeCountDestCam = false;
					
					tmpDestCameraLoc = destCamera.transform.position;
					
					// SmoothDamp's result for z is replaced below; the call still advances
					// destCameraVelocity, which is passed by reference.
					tmpDestCameraLoc.z = Mathf.SmoothDamp (destCamera.transform.position.z, gobj.position.z, ref destCameraVelocity.z, smoothTimeDestCamera);

					if (destCameraFollowY) {	
					 tmpDestCameraLoc.y = Mathf.SmoothDamp (destCamera.transform.position.y,destCameraToPos.y, ref destCameraVelocity.y, smoothTimeDestCamera); 
					} 

					// The camera z is set to ball z plus followDistance, and it only moves when it
					// is already at or past that point, so it never moves back. For example, with
					// the ball at z 10 the camera goes to 32, starting from 40.
					tmpDestCameraLoc.z = gobj.position.z + followDistance;
					
					if (destCamera.transform.position.z >= gobj.position.z + followDistance) {
						destCamera.transform.position = tmpDestCameraLoc;
					}
					
				} else {
					// Once the camera reaches destCameraToPos.z (about ball z -40 at the
					// defaults), or the ball no longer exists, pin counting starts, with
					// startTimeCountDestCam making sure it starts only once.
					if (!startTimeCountDestCam) {
						if (destCamera.transform.position.z <= destCameraToPos.z) {
							bowlingSet.StartCountingTime();
							startTimeCountDestCam = true;
						}
					}
				}
			}
		//for static camera only	
		} else if (hasThrow && mainCamera.gameObject.active && isBallExist) {
			// With the defaults the camera switches while the ball is between z -15 and -25; the
			// active-camera checks keep it from switching twice.
			if (gobj.transform.position.z < startDestCameraAtZ) {
                if(gobj.transform.position.z > endOfBaseZ  && !destCamera.gameObject.active) 
				{
					destCamera.transform.position = destCameraStatic;
					destCamera.gameObject.active = true;
					inGameMenuScript.hideScoreTable(true, false);
					inGameMenuScript.showTrianglePin (false);
					mainCamera.gameObject.active = false;
					
					startShowDestCamTime = Time.time;
					
					bowlingSet.StartCountingTime();
				}	
			} 	
		}
		
	}
	
	/// <summary>
	/// Restores the main camera, hides the destination camera, resets it to the follow start
	/// position and brings the HUD back for the next ball.
	/// </summary>
	public override void EndThrow ()
	{
			mainCamera.transform.position = mainCamera_origLoc;
			mainCamera.gameObject.active = true;
			destCamera.gameObject.active = false;
			destCamera.transform.position = destCameraStartPos;
			
			startTimeCountDestCam = false;
			
			inGameMenuScript.hideScoreTable(false, true);
			inGameMenuScript.showTrianglePin (true);
			inGameMenuScript.showPauseButton (true);
			
			GetPinsLeft();
	}
	
	/// <summary>
	/// Does the same camera and HUD restore as EndThrow, but also starts pin counting and leaves
	/// the destination camera where it is.
	/// </summary>
	private void ResetCycle(){
		bowlingSet.StartCountingTime();
		
		mainCamera.transform.position = mainCamera_origLoc;
		mainCamera.gameObject.active = true;
		destCamera.gameObject.active = false;
		
		inGameMenuScript.hideScoreTable(false, true);
		inGameMenuScript.showTrianglePin (true);
		inGameMenuScript.showPauseButton (true);

		GetPinsLeft();
	}
	
	/// <summary>
	/// Moves the main camera half as far as the ball, so a 0.5 unit drag of the ball shifts the
	/// view by 0.25.
	/// </summary>
	void shiftMainCamera (float delta)
	{
		// X
		Vector3 tmpMainCameraLoc = mainCamera.transform.position;
		tmpMainCameraLoc.x += 0.5f * delta;
		mainCamera.transform.position = tmpMainCameraLoc;
	}
	
	public void tourStart()
	{
		Pause (true);
		inGameMenuScript.gameReady(false);
	}
	
	/// <summary>
	/// Shows the pins, builds a rack and unpauses, which stands in for the first-frame timer that
	/// Start skips while paused.
	/// </summary>
	public void tourEnd()
	{
		bowlingSetGroup.SetActive(true);
		bowlingSet.CreateNewFrame ();
		
		Pause (false);
		inGameMenuScript.gameReady(true);
		
	}

	/// <summary>
	/// Called by the ball lifetime timer; it starts pin counting if the camera path has not already
	/// started it.
	/// </summary>
	public void OnEndBallLifeTime ()
	{
		if (!startTimeCountDestCam) {
			bowlingSet.StartCountingTime();
			startTimeCountDestCam = true;
		}
	}
	
	
	/// <summary>
	/// Switches to night lighting and stores player 1's total before showing the fireworks.
	/// </summary>
	public void StartFirewworks ()
	{
        if (sky) {
			TODNight ();
        }
		
        if (fireworkAll) {

            manager.SetCurrentPlayerScore(scoreCalc.GetPlayer1().totalScore);
			fireworkAll.SetActive(true);

        }
	}

	// Update is called once per frame
	void Update () {
	
		// Pausing, a tutorial, or a lower floor not yet moved into place stops all ball, camera
		// and input handling for the frame.
		if (isPause) 
		{
			return;
		}
		
		if (show_tutorial) 
		{
			return;
		}
		
		if (!hasMoveLowerFloor && hasLowerFloor) 
		{
			return;
		}
		
		// Read every frame so that a moving control line stays in step with the swipe limit.
		limitConttrol_z = ControlLimitLine.position.z;
		
		
		if (firsttime) {
			firsttime = false;
		}

		// Finishes the single-player delay set up by CanCreateNewBall.
		if (scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode 
		    && startWaitToCreateBall 
		    && Time.time > startWaitToCreateBallTime + waitTimeToCreateBall)
		{
				needCreateBall = true;
				startWaitToCreateBall = false;
		}
		
		createBall();		
		
		cameraControl ();

		if (isBallExist && hasThrow) {
			// check roll sound duration
			if (gobj.position.z < stopRollingSoundAtZ && manager) {
				manager.stopRollingSound();
			}

		}
		
		// Keeps the selected ball effect switched on and moving with the ball.
		if (isBallExist && ballEffect) {
			ballEffect.SetActive(true);
			ballEffect.transform.position = gobj.transform.position;
		}
		
		
		//*****************************
		// Tilt
		//*****************************
		if (manager) {
            if (manager.isAllowedTilt() || manager.isAllowedSwipe()) {

                // Steering after the throw applies only to a human player's ball.
                if (hasThrow && isBallExist
                    && !(scoreCalc.GetPlayerMode() == ScoreCalc.PlayerMode.CPUMode && currentPlayer.playerName == scoreCalc.GetPlayerCPUName())) {
                    // Tilt sets x from the device tilt each frame and scales it by deltaTime. The
                    // swipe code below overwrites dir.x, so when swiping is allowed the pixel
                    // delta drives the force.
                    dir.x = -Input.acceleration.x;

                    dir *= Time.deltaTime;
                    if (manager.isAllowedTilt())
                        gobj.rigidbody.AddForce(dir * tiltForce);
                    if (manager.isAllowedSwipe()) {

                        // Swipe steering only works while the ball is still short of the control
                        // line.
                        if (gobj.position.z > limitConttrol_z) {

                            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
                                prevWipePoint = Input.mousePosition;
                            }

                            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton(0)) {

                                Vector2 lastWipePoint = Input.mousePosition;

                                int signX = 1;

                                if (lastWipePoint.x < prevWipePoint.x) {
                                    signX = -1;
                                }

                                // The pixel change since the last frame is clamped to
                                // ±limitXHorForce. For example, a 35 pixel move becomes 20, and 20
                                // * horizontalForce = 100 is applied against the swipe direction.
                                dir.x = (lastWipePoint.x - prevWipePoint.x);

                                if (Mathf.Abs(dir.x) > limitXHorForce) {
                                    dir.x = limitXHorForce * signX;
                                }

                                gobj.rigidbody.AddForce(-dir * horizontalForce);
                                prevWipePoint = lastWipePoint;

                            }
                        }

                    }
                }
            }
		}
		
		//*********************
		
		if (!isBegan) {
			
			// A gesture can only start on the spawned ball or on the launch base.
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
		
				if (!Hit (Input.mousePosition)) {
					return;
				}
				
				firstPoint = Input.mousePosition;
				startTime = Time.time;
				isBegan = true;
				
				prevPoint = firstPoint;
				
				return;
			}
		}
		
		if (isBegan) {
			
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton (0)) {
				
				Vector2 lastPointMove = Input.mousePosition;

				// A drag counts as sideways when it has moved under noActionDistance pixels
				// vertically and is flatter than noActionHorizontalAngle, i.e. |dy| / |dx| <
				// yxAngleRatio.
				if (Mathf.Abs(lastPointMove.y - firstPoint.y) < noActionDistance && 
					(1.0f/yxAngleRatio) * Mathf.Abs(lastPointMove.y - firstPoint.y) < Mathf.Abs(lastPointMove.x - firstPoint.x)) {
					
					// Moves over 5 pixels since the last applied step slide the ball, made
					// kinematic while held, by -dx / horizontalMoveScale (a 40 pixel drag moves it
					// 0.5), clamped to the lane limits. Smaller moves return without updating
					// prevPoint, so they add up.
					if (allowMoveHorizontal && isBallExist && Mathf.Abs(lastPointMove.x - prevPoint.x) > 5.0f) {
	
						gobj.rigidbody.isKinematic = true;
	
						
						Vector3 bPos = gobj.transform.position;
						
						bPos.x -= (lastPointMove.x - prevPoint.x) / horizontalMoveScale;

						if (bPos.x > ballLimitXMoveLeft) { //ballLimitXMoveLeft
							bPos.x = ballLimitXMoveLeft;
						} else if (bPos.x < ballLimitXMoveRight) { //ballLimitXMoveRight
							bPos.x = ballLimitXMoveRight;
						}
						
						shiftMainCamera (bPos.x - gobj.transform.position.x);
						
						gobj.transform.position = bPos;
					} else {
						return;
					}
	

				}
				
				prevPoint = lastPointMove;
				
				return;
			}
			
		}
		
		if (isBegan) {
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp (0)) {
				
				lastPoint = Input.mousePosition;
				
				// A release that has moved under noActionDistance pixels vertically is dropped.
				if (Mathf.Abs (lastPoint.y - firstPoint.y) < noActionDistance) {
					isBegan = false;
					return;
				}
				
				prevPoint = lastPoint;
				
				isBegan = false;
				
				if (firstPoint == lastPoint) {
					return;
				}
				
				// This angle is recomputed below; when dx is zero the division gives infinity and
				// Atan returns 90 anyway.
				if (lastPoint.x == firstPoint.x) {
					angle = 90;
				}
				//mainCamera is on
				firstPoint.x -= mainCamera.transform.position.x;  // get the base position using main camera pos
				// The horizontal distance is divided by x_angle_factor before the angle is taken.
				// For example, dy 300 and dx 40 give tan 30 and an angle of about 88.1 for a swipe
				// to the right, or 91.9 mirrored for a swipe to the left.
				tan = (lastPoint.y - firstPoint.y)/(Mathf.Abs((lastPoint.x - firstPoint.x)/x_angle_factor));
				angle = Mathf.Atan(tan)*Mathf.Rad2Deg;
				
				if (lastPoint.x < firstPoint.x) {
					angle = 90 + (90-angle);
				}
				
				//foul
				if (angle < noActionHorizontalAngle || angle > 180 - noActionHorizontalAngle) {
					isBegan = false;
					return;
				}
				
				if (angle < limitMinAngle) {
					angle = limitMinAngle;
				}
				if (angle > limitMaxAngle) {
					angle = limitMaxAngle;
				}
				
		
				
				// Speed is in screen pixels per second, measured from the camera-adjusted start
				// point. For example, 400 pixels in 0.4 s is 1000, giving 6400 + 1000 * 1.8 =
				// 8200.
				distance = Vector2.Distance (firstPoint, lastPoint);
				endTime = Time.time;
				totalTime = endTime - startTime;
				velocity = distance/totalTime;
				
				touchVelocity = velocity;
				
				//when speed too low //count as not tested
				if (velocity < noActionVelocity) {
					return;
				}
				
				if (velocity < minVelocity) {
					velocity = minVelocity;
				}
				
				if (velocity > maxVelocity) {
					velocity = maxVelocity;
				}
				
				float yAngle = 180 - angle;
				
				// x comes from the aim angle, while y and z come only from vertAngle. With
				// vertAngle at 0 the throw is flat, and an angle of 90 throws straight along
				// negative z.
				vectorForce = new Vector3(Mathf.Cos(Mathf.Deg2Rad * yAngle), ySign * Mathf.Sin(Mathf.Deg2Rad * vertAngle), -Mathf.Cos(Mathf.Deg2Rad * vertAngle) );
				
				totalForce = force + velocity * velocityConst;

				//throw ball
				throwBall();
				
			}
		}
	
	}
	
	void FixedUpdate () { 
	}
	
	/// <summary>
	/// Easy mode aims at random near the centre. Other modes read which pins are standing and aim
	/// at the pin chosen from the pattern table. The force is random and replaces the swipe-based
	/// formula.
	/// </summary>
	void CreateCPUForce()
	{
		if (manager.getCPUMode() == Manager.CPUMode.Easy) {
			angle = (int) Random.Range (cpuMinAngle, cpuMaxAngle);
		} else if (manager.getCPUMode() == Manager.CPUMode.Challenging) {
			int score = manager.GetScoreCalc ().GetPlayerCPU ().totalScore;
				bowlingSet.GetPinsExist (cpu_pins_left);
			angle = getAngle (getHitPinChallengingMode());
		} else {
			bowlingSet.GetPinsExist (cpu_pins_left);
			angle = getAngle(getHitPinHardToWinMode());
		}

		float yAngle = 180 - angle;

		vectorForce = new Vector3(Mathf.Cos(Mathf.Deg2Rad * yAngle), ySign * Mathf.Sin(Mathf.Deg2Rad * vertAngle), -Mathf.Cos(Mathf.Deg2Rad * vertAngle));

		int CpuForce = Random.Range(cpuMinForce, cpuMaxForce);

        totalForce = CpuForce;
		
	}

	/// <summary>
	/// Releases the ball: it wakes it from kinematic, raises its angular velocity cap, starts its
	/// lifetime timers and applies the backward-spin torque and the throw force. For example, 8200
	/// force gives a torque of about 1171 along Vector3.left.
	/// </summary>
	void throwBall ()
	{
		if (isBallExist) {
			bowlingSet.stopStartPhysics(false);
			gobj.GetComponent<TrailRenderer>().enabled = true;
			gobj.rigidbody.maxAngularVelocity = 40f;
			gobj.rigidbody.isKinematic = false;
			gobj.GetComponent<BallScript>().StartTimer();

			gobj.rigidbody.AddTorque (Vector3.left * totalForce / torqueConst);
			
			gobj.rigidbody.AddForce(vectorForce * totalForce);
			
			hasThrow = true;
			
			inGameMenuScript.showPauseButton (false);

			//for life time 5 or 6 secs
			vp_Timer.In (ballLifeTime, OnEndBallLifeTime, m_ballLifeTimer);

			if (manager) {
				manager.playRollingSound ();
			};
			
			startCountReset = Time.time;
			
			prevBallLoc = 100;
		}
	}

	private Vector3 prevWipePoint;
	
	/// <summary>
	/// Casts up to 100 units from the screen point through Camera.main, but only while the main
	/// camera is active. Because &amp;&amp; binds tighter than ||, a hit on the launch base needs a
	/// ball to exist, while a hit on the ball itself only needs the name to match.
	/// </summary>
	private bool Hit (Vector2 pos)
	{
		if(Camera.main == null) {
			return false;
		}
		
		if (mainCamera && mainCamera.gameObject.active) {
			Ray ray = Camera.main.ScreenPointToRay(pos);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100)) {
				if((isBallExist && hit.transform.name == lauchBase.transform.name
				    || hit.transform.name == thowObjName)) {
					return true;
				}
			}
		}
		
		return false;
	}
	
	ScoreCalc scoreCalc;
	
	private float prevBallLoc;

	private float startBallObstacleCountTime;
	private bool startHitObstacle;

	private bool canDisplayBanner;
	
	private BallManager ballManager;
	
	/// <summary>
	/// Each handle is reused, so the first-frame delay and the ball lifetime can each be cancelled
	/// or rescheduled through one field.
	/// </summary>
	private vp_Timer.Handle m_firstFrameTimer = new vp_Timer.Handle();
	private vp_Timer.Handle m_ballLifeTimer = new vp_Timer.Handle();
}
