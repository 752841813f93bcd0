using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Owns the ten pins of one rack: their home positions, which still stand, and the timed flow from
/// throw end to scoring and from new frame to re-racked pins.
/// </summary>
public class BowlingSetScript : MonoBehaviour
{
	struct pin_struct
	{
		//original location
		public Vector3 loc;
		public bool isExist;
	}

	PinManager pinManager;

	/// <summary>
	/// Indexed 0..9 for pins "pin_1".."pin_10"; isExist is cleared by Reduce and set again only
	/// when pins are re-racked.
	/// </summary>
	pin_struct[] Pins = new pin_struct[10];
	
	Transform[] PinRefs = new Transform[10];

	/// <summary>
	/// Standing pins left; reset to 10 on each new frame and lowered by one per Reduce call.
	/// </summary>
	public int  Count = 10;

	public BowlingScript bowlingScript;
	
	public Transform pinPrefab_high;
	
	public Vector3[]	StartLocs = new Vector3[10];

	public bool fromSky = true;
	//pin move time from sky to pin pos
	public float moveTime = 2f;
	//wait after new frame play
	public float newFrameWait = 2f;

	public int	max_color = 2;

	//after bowling, wait a little before calculate score
	public float  timeCountWaiting = 6f;

	public bool continuosDetection = false;

	private float startCountingTime = 0;

	private bool isHighGraphic = true;

	private bool isStartCountingTime = false;

	//new frame flag
	private bool isNewFrame;
	//new frame start game time
	private float startNewSetTime;

	//pin prefab
	private Transform pinPrefab;
	
	private float startTime;
	
	private bool firstBallReport = false;
	public AudioClip ballCreatedSound;
	
	//pin hit sound
	public AudioClip ballHit;


	//**moving base variable
	public bool isMovingBase = false;
	public GameObject movingBaseObj;
	//left position for moving base
	public Vector3 leftLoc;
	//right.. (in local position)
	public Vector3 rightLoc;
	//moving paths
	public SWS.PathManager movingPath;
	//original base pos
	Vector3 originalBaseLoc;
	//**end of moving base

	public float timeForStableAfterItween = 1f;
	//setup stable variables
	Vector3[] Locs;
	private bool isSetStableTime = false;
	private float startStableTime = 0f;
	//btw create new frame
	private bool isStartup = true;

	Manager manager;

	// Use this for initialization
	void Awake () {
		//get pin manager
		pinManager = PinManager.Instance;
		manager = Manager.Instance;
		//get original base pos
		if(movingBaseObj)
			originalBaseLoc = movingBaseObj.transform.position;
	}
	
	void Start () {
		//log start time
		startTime = Time.time;
		Locs = new Vector3[10];
	
		//save pin start loc
		for(int i=0; i < 10; i++)
		{
			string name = "pin_" + (i+1);
			// Home positions come from the scene children named pin_1..pin_10, so a missing child
			// throws here.
			Pins[i].loc = transform.Find(name).transform.position;
			//set pin info
			BowlingPinScript bps = transform.Find(name).GetComponent<BowlingPinScript>();
			if(bps)
			{
				bps.SetPinNumber( i );
			}
			Pins[i].isExist = true;
			PinRefs[i] = transform.Find ( name );
		}//for

		pinPrefab = pinPrefab_high;

		//set hotween
		Holoville.HOTween.HOTween.Init(true, true, true);
	}

	public void TurnOnTrailer(bool flg) {
		for(int i = 0; i < 10; i++) {
			PinRefs[i].GetComponent<TrailRenderer>().enabled = flg;
		}
	}

	public Vector3 getPinLoc(int pin)
	{
		// Takes a 1-based pin number, so getPinLoc(1) returns Pins[0].
		return Pins[pin-1].loc;
	}

	/// <summary>
	/// Fills pins[0..9] with 1 for standing and 0 for fallen; the caller's array needs at least ten
	/// slots.
	/// </summary>
	public void GetPinsExist( int[] pins)
	{
		for(int i = 0; i< 10; i++)
		{
			if( Pins[i].isExist )
				pins[i] = 1;
			else
				pins[i] = 0;
		}
	}

	//called when graphic option check box changed
	public void SetHighGraphic( bool flag)
	{
		pinPrefab = pinPrefab_high;
	}

	public void CreateNewFrame() 
	{
		//if moving base, move base to center pos
		if(isMovingBase)
		{
			SWS.minimalMove mmm = movingBaseObj.GetComponent<SWS.minimalMove>();
			if(mmm)
			{
				//reset moving base
				mmm.ResetMove();
				
				//move to startup location
				movingBaseObj.transform.position = originalBaseLoc;
			}
		}
		
		//hide all previous pins
		for(int i=0; i < 10; i++)
		{
			string name = "pin_" + (i+1);
			Transform pin_obj = transform.Find( name );
			if(pin_obj)
			{
    			// Pins are only hidden, not destroyed; CreatePins reuses the same transforms
    			// through PinRefs.
    			pin_obj.gameObject.SetActive(false);
			}
		}//for

		// Update sees this flag and calls CreatePins once newFrameWait seconds have passed.
		isNewFrame = true;
	
		Count = 10;
					
		//log time
		startNewSetTime = Time.time;
	}

	int current_mat_idx = 0;

	public void GetNextPinMat() {
		// Marked select or all select
		int[] sel = new int[pinManager.count()];
		pinManager.getMarkedSelected(sel);

		// until select
		for (int i=0 ; sel[current_mat_idx] != 1 && i<=pinManager.count() ; ++i) {
			++current_mat_idx;
			if (current_mat_idx >= pinManager.count()) {
				current_mat_idx = 0;
			}
		}
	}

	public void StablisePins()
	{
		for(int i=0; i < 10; i++)
		{
			if(Pins[i].isExist)
			{
				string name = "pin_" + (i+1);
				Transform pin_obj = transform.Find( name );
				if(pin_obj)
				{
					// Snaps each standing pin back to its home position and upright, undoing any
					// wobble.
					pin_obj.transform.position = Pins[i].loc;
					pin_obj.transform.localRotation = Quaternion.identity;
				}			
			}
		}//for
	}
	
	public void stopStartPhysics( bool isStop ) {
		for(int i = 0; i < 10; i++) {
			if(Pins[i].isExist)
			{
				string name = "pin_" + (i+1);
				Transform pin_obj = transform.Find( name );
				if(pin_obj)
				{
					if( isStop )
					{
						pin_obj.transform.rigidbody.isKinematic = true;
					}
					else
					{
						pin_obj.transform.rigidbody.isKinematic = false;
					}

				}
			}
		}
	}

	//check pin is up or down
	public void CheckPins() {
		for(int i = 0; i < 10; i++) {
			if(Pins[i].isExist) {
				PinRefs[i].GetComponent<BowlingPinScript>().CheckPin(isMovingBase);
			}
		}
	}

	public void SetNewPinSkin() {
		// Marked select or all select
		int[] sel = new int[pinManager.count()];
		// -1 means no skin is marked, and the current index is kept.
		int new_index = -1;
		pinManager.getMarkedSelected(sel);
		for (int i=0 ; i<sel.Length ; ++i) {
			if (sel[i]==1) {
				new_index = i;
				break;
			}
		}
		if (new_index!=-1) {
			current_mat_idx = new_index;
		}

		for(int i = 0 ; i < 10; i++) {
			if(!Pins[i].isExist) {
				continue;
			}
			Transform pin = PinRefs[i];
			pinManager.setPinOpt( pin, current_mat_idx );
		}

		// Advances so the next rack gets the following skin, wrapping at count(); e.g. with 3
		// skins, 2 becomes 0.
		current_mat_idx++;
		if (current_mat_idx >= pinManager.count()) {
			current_mat_idx = 0;
		}
	}

	//create new pins
	private void CreatePins()
	{
		GetNextPinMat();

		//create all pins
		for(int i=0; i < 10; i++)
		{
			string name = "pin_" + (i+1);
			PinRefs[i].name = name;
			PinRefs[i].GetComponent<BowlingPinScript>().bowlingSet = gameObject.GetComponent<BowlingSetScript>();
			PinRefs[i].GetComponent<BowlingPinScript>().SetPinNumber(i);
			PinRefs[i].GetComponent<BowlingPinScript>().ResetVars();
			//let pin handle its original position (use for check pin down)
			PinRefs[i].GetComponent<BowlingPinScript>().SetOriginalPos( Pins[i].loc );
			//pass pin sound
			PinRefs[i].GetComponent<BowlingPinScript>().hitCan = ballHit;
			//set pin position as start loc
			PinRefs[i].transform.position = StartLocs[i];
			PinRefs[i].transform.localRotation = Quaternion.identity;
			//set continusous detection mode
			if(continuosDetection)
			{
				// Continuous detection is only ever switched on here, never back off.
				PinRefs[i].rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
			}
			
			Pins[i].isExist = true;
			
			PinRefs[i].gameObject.SetActive(true);
			
			// set pin skin.
			pinManager.setPinOpt(PinRefs[i], current_mat_idx);
		}//for
		
		Count = 10;
		//wait for stable
		startStableTime = Time.time;
		isSetStableTime = true;
		
		// increase pin list index
		current_mat_idx++;
		if (current_mat_idx >= pinManager.count()) {
			current_mat_idx = 0;
		}
	}

	public void StartCountingTime() 
	{
		isStartCountingTime = true;
		startCountingTime = Time.time;
	}

	void Update()
	{
		//if count time is indicated
		//wait for 6s after bowling
		if( isStartCountingTime && Time.time > startCountingTime + timeCountWaiting)
		{
			//calculate the score
			isStartCountingTime = false;
			
			// Fallen pins must be found before physics is frozen and the result is read.
			CheckPins();
			
			//stop pin physics simulation
			stopStartPhysics(true);
			bowlingScript.RefreshResult();
			bowlingScript.EndThrow();
			
			//hide moving base
			if( isMovingBase )
			{
    			SWS.minimalMove mmm = movingBaseObj.GetComponent<SWS.minimalMove>();
    			if(mmm)
    			{
    				//reset moving base
    				mmm.ResetMove();
    
    				
    				//reset pin pos
    				for(int i=0; i < 10; i++) 
    				{
    					PinRefs[i].rigidbody.isKinematic = true;
    					// With a moving base the pins are frozen and set back home, so the base
    					// can move again without carrying them.
    					PinRefs[i].transform.position = Pins[i].loc;
    				}	
    			}//if
			}//if	
		}

		if( isNewFrame && Time.time > (startNewSetTime + newFrameWait) )
		{
			//cancel new game flag
			isNewFrame = false;

			//create pins
			CreatePins();

			//set move pins to original position
			MovePinsToDest();
			start_movePinsToDest = true;
			start_movePinsToDestTime = Time.time;
		}

		// Waits moveTime plus timeForStableAfterItween, e.g. 2 + 1 = 3 s after the move started,
		// before turning trails off.
		if( !isNewFrame && start_movePinsToDest && Time.time > start_movePinsToDestTime + moveTime + timeForStableAfterItween ) {
			start_movePinsToDest = false;
			TurnOnTrailer(false);
		}
	}

	public void ballCreated()
	{
		//if moving base, start move
		if(isMovingBase)
		{
			SWS.minimalMove mmm = movingBaseObj.GetComponent<SWS.minimalMove>();
			if(mmm)
			{
				// Only x is reset to 0, so the base starts moving from the lane centre line at its
				// original height and depth.
				originalBaseLoc.x = 0;
				movingBaseObj.transform.position = originalBaseLoc;
				mmm.StartMove();
			}
		}
	}

	bool start_movePinsToDest = false;
	float start_movePinsToDestTime = 0f;

	//sequence move all pins
	void MovePinsToDest()
	{
		//stop physics
		for(int i = 0; i < 10; i++) {
			// Pins are made kinematic so physics does not fight the tween or the snap to home.
			PinRefs[i].rigidbody.isKinematic = true;
			if(fromSky)
			{
				HOTween.To( PinRefs[i].transform, moveTime, "position", Pins[i].loc);
			}
			else{
				PinRefs[i].transform.position = Pins[i].loc;
			}
		}//for

		// In single mode the next ball is allowed as soon as the rack starts moving.
		if ( manager.GetScoreCalc().GetPlayerMode() == ScoreCalc.PlayerMode.SingleMode ) {
			bowlingScript.CanCreateNewBall();
		}

		if( manager.SoundFxOn() )
		{
			manager.playBallCreateSound();
		}

	}
	
	void onCompleteMove()
	{
		Debug.Log("onCompleteMove");
	}

	/// <summary>
	/// Takes a 0-based index, unlike getPinLoc; repeated calls for the same pin lower Count more
	/// than once.
	/// </summary>
	public void Reduce( int pin_number)
	{
		Pins[pin_number].isExist = false;
		Count--;
	}

}
