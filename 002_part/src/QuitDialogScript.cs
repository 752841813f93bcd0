/*
 * Handles a quit prompt: No hides the dialog, and Yes shows the optional loading banner and loads
 * MainMenu.
 */
using UnityEngine;

public class QuitDialogScript : MonoBehaviour {
	
	public GameObject	loadingBanner;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnNo ()
	{
		this.gameObject.SetActive (false);
	}
	
	public void OnYes ()
	{
		if (loadingBanner) {
			loadingBanner.SetActive(true);
		}

		Application.LoadLevel ("MainMenu");
	}
}
