using UnityEngine;

/// <summary>
/// Firework setup for the space scene: hides light and pins.
/// </summary>
public class SpaceFireworkSetupScript : MonoBehaviour {

	//light
	public GameObject light;

	//hide bowling board
	public GameObject bowlingSet;

	// Use this for initialization
	void Start () {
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
