/*
 * On an iPhone 4 it turns off the assigned wind zone at start, and does nothing if none is
 * assigned.
 */
using UnityEngine;

public class PerfDeviceScript : MonoBehaviour {

	public GameObject windZone;
	

	private Manager manager;
	// Use this for initialization
	void Start () {
		manager = Manager.Instance;

            if (iPhoneSettings.generation == iPhoneGeneration.iPhone4)
			{
				if(windZone)
					windZone.SetActive(false);
			}
	}
}
