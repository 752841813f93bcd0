/*
 * Plays a timed firework sequence. For each index, FireworksEnd starts one coroutine that shows
 * fw[i] after delays[i] and another that hides it after delays[i] + durations[i]. The three arrays
 * must be the same length. When the object at the last index is hidden, the application quits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScoreParticleControlScript : MonoBehaviour {

	public GameObject[] fw;
	public float[] delays;
	public float[] durations;

	// Use this for initialization
	void Start () {


	}

	private IEnumerator startFireworks(GameObject go, float delay ){
		yield return new WaitForSeconds(delay);
		go.SetActive (true);
	}

	private IEnumerator stopFireworks(GameObject go, float secs,int idx ) {
		yield return new WaitForSeconds(secs);
		go.SetActive (false);
		if (idx == fw.Length - 1) {
			Application.Quit ();
		}
	}

	public void FireworksEnd () {
	
		for (int i=0; i<fw.Length; ++i) {
			StartCoroutine(startFireworks(fw[i], delays[i]));
			StartCoroutine(stopFireworks(fw[i], delays[i]+durations[i], i) );
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
