using UnityEngine;

/// <summary>
/// Spawns random fireworks in a box around this object for a time set by the player's score, then
/// shows the end screen.
/// </summary>
public class FireworkGeneratorScript : MonoBehaviour {
	public BaseBowlingScript bowlingScript;

	// Different firework types should be put into this array in editor.
	public Transform[] createThis;
	// Randomly selects type
	private float rndNr;
	// The area of the firework spawns on
	public float xWidth;
	public float yWidth;
	public float zWidth;
	//Firework rotation randomize
	public float xRotMax;
	public float yRotMax = 180f;
	public float zRotMax;
	public bool allUseSameRotation;
	/// <summary>
	/// With allUseSameRotation the first random rotation is reused for every firework.
	/// </summary>
	private bool allRotationDecided = false; // Can be used for either hundred percent rand rotation for all fireworks or for a same rotation for all.

	//Coordinates and rotations decided here
	private float x_cur;
	private float y_cur;
	private float z_cur;
	private float xRotCur;
	private float yRotCur;
	private float zRotCur;

	private float timeCounter = 0;
	private int effectCounter = 0; // Counts the number of effects already created
	private float fire_interval;

	// Use for sound
	public AudioClip firework_sound;

	public bool detachToWorld = true;

	private float trigger = 0;

	// Manager
	private Manager manager = null;
	// firework time count start time
	private float timeToStartFirework = 0f;

	private int score = 200;

	private bool canStartFirework = false;

	private bool  startWaitStartFirework = true;
	private float waitTimeToStartFirework = 2.5f;

	private int thisManyTimes = 25;
	private float overThisTime = 12.0f;
	//add fireworks add time by score
	private float fireworkDuration = 0f;
	private float startTimeCount = 0f;

	//firework can be showed because of all balls have gone
	private bool showEndGame = false;

	//firework effect count
	private int firework_type = 0;

	//extra firework go
	public GameObject fireworkExtra;

	// Use this for initialization
	void Start () {
		fireworkDuration = overThisTime;
		// Number of usable types; setupRewards lowers it for low scores, so the weaker types must
		// come first in createThis.
		firework_type = createThis.GetLength(0);

		//setup rewards
		setupRewards();
		// Average gap between bursts, 12 / 25 = 0.48 s; it does not change with the score-based
		// duration.
		fire_interval = overThisTime / thisManyTimes;
		Debug.Log( "fireworkDuration: " + fireworkDuration );
		timeToStartFirework = Time.time;

		if( fireworkExtra )
		{
			fireworkExtra.SetActive(true);
		}
	}

	void setupRewards() {

		manager = bowlingScript.GetManager();
		if ( manager ) {
			// Without a manager the default score of 200 gives 9 s and drops one type.
			score = manager.GetScoreCalc().GetPlayer1().totalScore;
		}
		
		// Score 50 or less gives 5 s and leaves out the last two types; fewer than three types
		// would leave none to pick.
		if ( score <= 50 ) {
			fireworkDuration = 5f;
			firework_type -= 2; 
		}
		else if ( score > 50 && score <= 80 ) {
			fireworkDuration = 6f;
			firework_type -= 2; 
		} 
		else if ( score > 80 && score <= 120 ) {
			fireworkDuration = 7f;
			firework_type--; 
		} 
		else if ( score > 120 && score <= 160 ) {
			fireworkDuration = 8f;
			firework_type--; 
		} 
		else if ( score > 160 && score <= 200 ) {
			fireworkDuration = 9f;
			firework_type--; 
		} 
		else if ( score > 200 && score <= 250 ) {
			fireworkDuration = 11f;
			//normal
		} 
		else if ( score > 250 ) {
			fireworkDuration = 13f;
			//normal
		}

	}

	// Update is called once per frame
	void Update () {

		if( startWaitStartFirework && Time.time > timeToStartFirework + waitTimeToStartFirework )
		{
			startWaitStartFirework = false;
			canStartFirework =true;
			startTimeCount = Time.time;
		}

		if( !canStartFirework ) return;

		// Starts the spacing clock only after the 2.5 s wait, so the first burst fires at once
		// because trigger is 0.
		timeCounter += Time.deltaTime;
		
		//fireworkDuration
		if( timeCounter > trigger && Time.time < startTimeCount + fireworkDuration )
		{
			// A random number defines the firework type
			rndNr = Random.Range(0.0f, firework_type);

			// Offset is centred on this object: a width of 10 gives -5..+5.
			x_cur = transform.position.x + Random.Range(0.0f, xWidth) - xWidth * 0.5f;
			y_cur = transform.position.y + Random.Range(0.0f, yWidth) - yWidth * 0.5f;
			z_cur = transform.position.z + Random.Range(0.0f, zWidth) - zWidth * 0.5f;
			
			// This does the rotation-randomizing stuff
			if ( !allUseSameRotation || !allRotationDecided ) {
				// Adds quaternion components to angles in degrees, so the base is close to zero
				// and the spread is about ±max.
				xRotCur = transform.rotation.x + Random.Range(0.0f, xRotMax * 2) - xRotMax;
				yRotCur = transform.rotation.y + Random.Range(0.0f, yRotMax * 2) - yRotMax;
				zRotCur = transform.rotation.z + Random.Range(0.0f, zRotMax * 2) - zRotMax;
				
				allRotationDecided = true;
			}
			
			// This does the "creating the object now with randomized values" -stuff.
			Transform clone = (Transform)Instantiate(createThis[(int)rndNr], new Vector3(x_cur, y_cur, z_cur), transform.rotation);
			clone.transform.Rotate(xRotCur, yRotCur, zRotCur);

			if ( manager && manager.SoundFxOn() ) {
				audio.PlayOneShot(firework_sound);
			}

			if ( !detachToWorld ) {
				clone.transform.parent = transform;
			}

			// The next gap is 0.5 to 1.5 intervals, e.g. 0.24 to 0.72 s.
			timeCounter -= trigger;
			trigger = Random.Range(fire_interval * 0.5f, fire_interval * 1.5f);
			
			effectCounter++;
		}
		
		//firework duration is end...
		if( Time.time > startTimeCount + fireworkDuration && !showEndGame )
		{
			//bowling script reference is not null
			if( bowlingScript != null )
			{
				//hide extra firework object
				if( fireworkExtra )
				{
					fireworkExtra.SetActive(false);
				}

				bowlingScript.ShowEndGameScreen();
			}			
			showEndGame = true;
		}
	
	}
}
