using UnityEngine;

public class UnderseaFireworkSetupScript : MonoBehaviour {

	//water fx
	public GameObject waterFX;
	public GameObject bowlingSet;
	// Use this for initialization
	void Start () {
		//no fog
		RenderSettings.fog = false;
		
		if( waterFX )
		{
			//hide
			waterFX.SetActive(false);
		}

		//hide bowling board
		if( bowlingSet )
		{
			bowlingSet.SetActive(false);
		}
	}
}
