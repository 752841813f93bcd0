/*
 * Loops a single shooting star. It appears at a random point in the box between p1 and p2 and
 * glides linearly with iTween to another random point over interval seconds. It then hides for a
 * random pause before the next shot. hasShoot and next_cycle give three states: idle, flying and
 * waiting.
 */
using UnityEngine;


public class ShootingStarsScript : MonoBehaviour
{
	public int time_min = 3;
	public int time_max = 10;
	public float force = 100.0f;
	
	public Transform star;
	private float start_tm = 0f;
	private float start_next_cycle_tm = 0f;
	public Vector3 p1;
	public Vector3 p2;
	
	private bool hasShoot = false;
	private bool next_cycle = false;
	
	private Vector3 random_pos = new Vector3(0f,0f,0f);
	private Vector3 random_to_pos = new Vector3(0f,0f,0f);
	private int interval = 0;
	private int next_cycle_interval = 0;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!hasShoot && !next_cycle) {
						// Integer Random.Range excludes the maximum, so with 3 and 10 both the
						// flight and the pause last 3 to 9 whole seconds.
						interval = Random.Range (time_min, time_max);
						start_tm = Time.time;
						hasShoot = true;
						
						random_pos.x = Random.Range(p1.x, p2.x);
						random_pos.y = Random.Range(p1.y, p2.y);
						random_pos.z = Random.Range(p1.z, p2.z);
						
						star.gameObject.active = true;

						random_to_pos.x = Random.Range (p1.x, p2.x);
						random_to_pos.y = Random.Range (p1.y, p2.y);
						random_to_pos.z = Random.Range (p1.z, p2.z);
						star.position = random_pos;

						iTween.MoveTo(star.gameObject, iTween.Hash("position",random_to_pos, "time",interval, "easeType","linear"));
				}
		
		// The star is hidden when interval runs out, which is when the tween of the same length
		// ends.
		if (hasShoot && Time.time > start_tm + interval) {
			star.gameObject.active = false;

			next_cycle = true;
			hasShoot = false;
			
			next_cycle_interval = Random.Range (time_min, time_max);
			start_next_cycle_tm = Time.time;
		}
		
		if (!hasShoot && next_cycle) {
			if (Time.time > start_next_cycle_tm + next_cycle_interval) {
				// Clearing both flags returns to idle, so the next frame launches a new star.
				hasShoot = false;
				next_cycle = false;
			}
		}
	}
	
}
