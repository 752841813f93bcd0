using UnityEngine;
using System.Collections;

/// <summary>
/// Starts and stops each firework on its own timer, then reports the end after the last one in the
/// array.
/// </summary>
public class FireworksControlScript : MonoBehaviour {
	public GameObject[] fw;
	public float[] delays;
	public float[] durations;
	public float all_delay;

	public BowlingScript bowlingScript;
	public UILabel scoreText;
	public float score_show_time = 2f;


	// Use this for initialization
	void Start () 
	{
		for(int i = 0; i < fw.Length; i++) {
			// delays and durations must be at least as long as fw; every time is shifted by
			// all_delay.
			StartCoroutine( startFireworks( fw[i], delays[i] + all_delay ) );
			StartCoroutine( stopFireworks( fw[i], delays[i] + all_delay + durations[i], i ) );	
		}
	}
	
	IEnumerator startFireworks( GameObject go, float delay )
	{
		yield return new WaitForSeconds( delay );
		go.SetActive(true);
	}
	
	IEnumerator stopFireworks( GameObject go, float secs, int idx )
	{
		yield return new WaitForSeconds(secs);
		go.SetActive(false);
		// The end is reported when the last array item stops, which is not always the last to
		// finish in time.
		if( idx == fw.Length-1 ) {
			//last firework stop then notify bowlingScript
			if ( bowlingScript ) {
				bowlingScript.FireworksEnd();
			}
		}
	}

	IEnumerator showScore( GameObject go )
	{
		//show score number
		go.SetActive(true);
		yield return new WaitForSeconds(score_show_time);
		
		//tell bowling script
		if ( bowlingScript )
		{
			go.SetActive(false);
			bowlingScript.FireworksEnd();
		}
	}

}
