/*
 * Switches a menu between a balls view and a pins view, starting on pins. The back button loads
 * the MainMenu scene.
 */
using UnityEngine;

public class PinSetSelection : MonoBehaviour {

	public GameObject ballsView;
	public GameObject pinsView;

	// Use this for initialization
	void Start () {
		ballsView.SetActive(false);
		pinsView.SetActive(true);
	}
	
	public void OnBallsButton()
	{
		ballsView.SetActive(true);
		pinsView.SetActive(false);
	}
	
	public void OnPinsButton()
	{
		ballsView.SetActive(false);
		pinsView.SetActive(true);
	}

	public void OnBackButton()
    {
		Application.LoadLevel ("MainMenu");
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
