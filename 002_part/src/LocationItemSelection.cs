using UnityEngine;

/// <summary>
/// In the free version a locked location never shows the tick mark; it is cleared instead.
/// </summary>
public class LocationItemSelection : MonoBehaviour {
	public Transform tickMark;
	Manager manager;
	public string locName;
	
	bool isFirstTime = true;

	// Use this for initialization
	void Awake()
	{

		manager = Manager.Instance;
	}
	void Start () {
	}
	
	public void OnClick()
	{
		if(manager.IsFREEApp() && manager.isLockedLocation(locName))
		{
			tickMark.gameObject.active = false;
			return;
		}
		tickMark.gameObject.active = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
