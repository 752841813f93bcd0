using UnityEngine;

/// <summary>
/// Loops the ship through path_1..path_4 in turn, changing material on each lap.
/// </summary>
public class SpaceShipScript : MonoBehaviour {

	public Vector3[] path_1 = new Vector3[5];
	public Vector3[] path_2 = new Vector3[5];
	public Vector3[] path_3 = new Vector3[5];
	public Vector3[] path_4 = new Vector3[5];

	//travel time per path
	public int	travel_time = 15;
	//path change time
	public int	delay_time = 10;
	
	int idx = 0;

	/// <summary>
	/// Paths are numbered 1..MAX_PATH; idx starts at 0, so the first move uses path_1.
	/// </summary>
	int MAX_PATH = 4;

	public Material[] spaceShipMaterials;

	int materialIdx = 0;

	string path_name;

	// Use this for initialization
	void Start () {
		MoveToPath();
	}
	
	// Update is called once per frame
	void Update () {
	}

	//spaceship move on path
	void MoveToPath() {


		idx++;
		if( idx > MAX_PATH ) 
		{ idx = 1; }
		
		// Material index runs independently of the path index and wraps at the array length.
		materialIdx++;
		if ( materialIdx >= spaceShipMaterials.Length ) {
			materialIdx = 0;
		}
		gameObject.renderer.sharedMaterial = spaceShipMaterials[materialIdx];
		// Each move calls MoveToPath again on completion, so the cycle never ends; every lap waits
		// delay_time before starting.
		if(idx == 1)
        	iTween.MoveTo( gameObject, iTween.Hash( "path",path_1,"time",travel_time, "easetype", iTween.EaseType.linear, "oncomplete", "MoveToPath", "looktime",1,"orienttopath",true, "delay", delay_time));
        else 
        if(idx == 2)
        	iTween.MoveTo( gameObject, iTween.Hash( "path",path_2,"time",travel_time, "easetype", iTween.EaseType.linear, "oncomplete", "MoveToPath", "looktime",1,"orienttopath",true, "delay", delay_time));
        else 
        if(idx == 3)
        	iTween.MoveTo( gameObject, iTween.Hash( "path",path_3,"time",travel_time, "easetype", iTween.EaseType.linear, "oncomplete", "MoveToPath", "looktime",1,"orienttopath",true, "delay", delay_time));
        else if(idx == 4)
        	iTween.MoveTo( gameObject, iTween.Hash( "path",path_4, "time",travel_time, "easetype", iTween.EaseType.linear, "oncomplete", "MoveToPath", "looktime",1,"orienttopath",true, "delay", delay_time));
        

	}
}
