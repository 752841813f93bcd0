using UnityEngine;

/// <summary>
/// Switches to firework lighting and setup, then turns on the firework object after a 5 s wait.
/// </summary>
public class FireworkModeScript : MonoBehaviour {

	//light
	public GameObject firework_lights;
	//normal lights
	public GameObject normal_lights;

	//scene
	public GameObject firework_setups;
	
	public GameObject firework;

	//score
	public GameObject firework_reward;
	
	private float timeToStartFirework = 0f;
	
	private bool startFirework = false;
	private bool canStartFirework = false;
	
	private bool  startWaitStartFirework = true;
	private float waitTimeToStartFirework = 5f;

	// Use this for initialization
	void Start () {
		//fireworks light on
		firework_lights.SetActive(true);
		normal_lights.SetActive(false);
		
		//show firework scene setup
		if( firework_setups != null ) 
		{
			firework_setups.SetActive(true);
		}

		timeToStartFirework = Time.time;

		//fireworks setup score
		if( firework_reward ) 
		{
			firework_reward.SetActive(true);
		}

	}	
	
	// Update is called once per frame
	void Update () 
	{
		//wait a few secs before fireworks show
		if( startWaitStartFirework && Time.time > timeToStartFirework + waitTimeToStartFirework )
		{
			startWaitStartFirework = false;
			canStartFirework =true;
		}
		
		// startFirework keeps the activation to one time.
		if ( !startFirework && canStartFirework )
		{
			startFirework = true;
			firework.SetActive(true);
		}
	}
}
