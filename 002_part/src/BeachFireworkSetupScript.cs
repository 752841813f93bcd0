/*
 * On Start, switches the scene to night: the island gets nightMat, and the sky, water and bowling
 * set are hidden. Any reference left unset is skipped.
 */
using UnityEngine;

public class BeachFireworkSetupScript : MonoBehaviour
{
	public GameObject island;
	public Material nightMat;

	public GameObject water;
	public GameObject sky;

	public GameObject bowlingSet;
	// Use this for initialization
	void Start ()
	{
		if (island) {
			island.renderer.sharedMaterial = nightMat;
		}

		if (sky) {
			sky.SetActive (false);
		}

		if (water) {
			water.SetActive (false);
		}
		
		if (bowlingSet) {
			bowlingSet.SetActive (false);
		}
	}
}
