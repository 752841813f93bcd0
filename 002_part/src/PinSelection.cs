/*
 * Shows a tick on one pin's menu entry when Manager reports that pin as selected, and toggles that
 * selection on click.
 */
using UnityEngine;

public class PinSelection : MonoBehaviour {
	
	public Transform		tickMark;
	
	private PinManager		pinManager;
	private int				pinIdx;
	private Manager			manager;
	private bool			isFirstTime = true;
	
	// Use this for initialization
	void Awake ()
	{
		pinManager = PinManager.Instance;
		manager = Manager.Instance;
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}

	public void setPinIdx (int idx)
    {
            pinIdx = idx;
            tickMark.gameObject.active = manager.isSelectedPin(pinIdx);
	}

	public void refresh ()
	{		
		if (! gameObject.activeInHierarchy) { return; }

		tickMark.gameObject.active = manager.isSelectedPin(pinIdx);
	}
	
	public void OnClick ()
	{
		// The tick's new visibility decides what is written: shown sends 1 to Manager and hidden
		// sends 0.
		tickMark.gameObject.active = ! tickMark.gameObject.active;
		if (tickMark.gameObject.active) {
			manager.setSelectedPin(pinIdx, 1);
		} else {
			manager.setSelectedPin(pinIdx, 0);
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Syncs the tick once on the first frame. If setPinIdx has not run yet, pinIdx is still 0,
		// so this reflects pin 0.
		if(isFirstTime)
		{
			tickMark.gameObject.active = manager.isSelectedPin(pinIdx);
			isFirstTime = false;
		}
	}
}
