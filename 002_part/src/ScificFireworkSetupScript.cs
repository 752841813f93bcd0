using UnityEngine;

/// <summary>
/// Firework setup for the sci-fi scene: no fog, hall and pins hidden, camera background set to c.
/// </summary>
public class ScificFireworkSetupScript : MonoBehaviour {

	//light
	public GameObject hallSetup;
	//bowling board
	public GameObject bowlingSet;
	public Camera mainCamera;
	public Color c;

	// Use this for initialization
	void Start () {
		//no fog
		RenderSettings.fog = false;
		if( hallSetup )
		{
			//hide
			hallSetup.SetActive(false);
		}
		
		//hide bowling board
		if( bowlingSet )
		{
			bowlingSet.SetActive(false);
		}
		//change background color
		if( mainCamera )
		{
			mainCamera.backgroundColor = c;
		}

	}
}
