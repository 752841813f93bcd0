using UnityEngine;

/// <summary>
/// Moves this object to toLoc once after a delay, then tells the player.
/// </summary>
public class MoveLowerFloorScript : MonoBehaviour {

	//player
	public BowlingScript player;

	public Vector3 toLoc;

	//wait after scene loaded
	public float waitBeforeMove = 1f;

	//move time (it should return to player after this)
	public float moveTime = 2f;

	//check go, come back
	bool hasMove = false;
	//check move start
	bool startMove = false;
	//start time 
	float startMoveTime = 0f;

	bool waitMoveFinish = false;
	float startWaitMoveFinishTime = 0f;


	// Use this for initialization
	void Start () {

		// Linear move that starts after waitBeforeMove; endMove is called by iTween on completion.
		iTween.MoveTo ( gameObject , iTween.Hash ( "delay" , waitBeforeMove , "position" , toLoc, "time" , moveTime , "oncomplete" , "endMove" ,"easeType" , "linear" ) ) ;
	}

	public void endMove() {
		player.SetMoveLowerFloor( true );
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
