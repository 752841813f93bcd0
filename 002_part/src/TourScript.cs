using UnityEngine;

/// <summary>
/// Forwards tour trigger messages to the bowling script when one is set.
/// </summary>
public class TourScript : MonoBehaviour {

	//bowling script component
	public BowlingScript bowlingScript;


	// Use this for initialization
	void Start () {
		
	}
	
	void tourStartTrigger() {
		//check null
		if ( bowlingScript )
		{
			bowlingScript.tourStart();
		}
	}

	void tourEndTrigger() {
		//check null
		if ( bowlingScript )
		{
			bowlingScript.tourEnd();
		}
	}



	// Update is called once per frame
	void Update () {
		
	}
}
