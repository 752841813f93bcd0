using UnityEngine;

/// <summary>
/// Holds only a main menu script reference and has no behaviour of its own.
/// </summary>
public class LocationSelectionScript : MonoBehaviour {
	public MainMenuScript menuScript;
	
	// Use this for initialization
	void Start () {
	}
}
