using UnityEngine;

/// <summary>
/// Firework setup for the sky island scene: hides sky, light and pins.
/// </summary>
public class SkyIslandFireworkSetupScript : MonoBehaviour {

	//hide sky
	public GameObject sky;

	//light
	public GameObject light;

	//hide bowling board
	public GameObject bowlingSet;

	// Use this for initialization
	void Start () {

		if( sky )
		{
			//hide
			sky.SetActive(false);
		}


		if( light )
		{
			//hide
			light.SetActive(false);
		}

		//hide bowling board
		if( bowlingSet )
		{
			bowlingSet.SetActive(false);
		}
	}
}
