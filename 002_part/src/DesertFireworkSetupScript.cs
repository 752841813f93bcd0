using UnityEngine;

/// <summary>
/// Switches the desert scene into firework mode: sky and pins are hidden.
/// </summary>
public class DesertFireworkSetupScript : MonoBehaviour {

	//change skybox lighting
	public Material nightMat;
	//hide sky object
	public GameObject sky;
	//hide bowling board
	public GameObject bowlingSet;

	// Use this for initialization
	void Start () {
		if(sky)
		{
			//hide
			sky.SetActive(false);
		}

		if( bowlingSet )
		{
			//hide
			bowlingSet.SetActive(false);
		}
	}
}
