/*
 * Lifetime timer for a thrown ball. Once lifeTime seconds pass while the timer runs, it tells its
 * BowlingScript the ball is gone, hides the attached effect and destroys the ball object. The
 * timer starts running in Awake; StartTimer restarts the count and StopTimer holds it.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {
	public float lifeTime = 3f;
	public AudioClip ballHit;
	public BowlingScript bowlingScript;
	
	public GameObject effect;
	
	private bool isStart = true;
	private bool hasPlaySound = false;
	private float creationTime;

	private Manager manager;
	
	// Use this for initialization
	void Awake(){
		manager = Manager.Instance;
		creationTime = Time.time;
	}
	
	public void SetEffect (GameObject gobj) {
		effect = gobj;
	}
	public GameObject GetEffect () {
		return effect;
	}
	
	public void SetBowlingScript(BowlingScript script) {
		bowlingScript = script;
	}
	
	public void StartTimer() {
		isStart = true;
		
		creationTime = Time.time;
	}
	
	public void StopTimer() {
		isStart = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// bowlingScript must be assigned, through SetBowlingScript or the inspector, before the
		// time runs out.
		if (isStart && Time.time > creationTime + lifeTime) {
			bowlingScript.BallDestroyed();
			if(effect)
			{
				effect.SetActive(false);
			}
			GameObject.Destroy(gameObject);
		}
	}
}
