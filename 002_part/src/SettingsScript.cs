/*
 * Binds the settings toggles to the Manager's stored options. setupDetails reads the camera follow
 * mode, music, sound effects and the swipe/tilt control choice from the manager into the toggles.
 * Each On... handler writes one toggle's new state back through a Manager setter.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour {

    public UIToggle noneButton;
    public UIToggle swipingButton;
    public UIToggle bothButton;
    public UIToggle tiltButton;

    public UIToggle musicButton;
    public UIToggle soundFXButton;
    public UIToggle cameraFollowButton;

	  Manager manager;

	// Use this for initialization
	void Awake () {
		manager = Manager.Instance;
	}

	void Start()
	{
		// Starts with only the swiping option on. If setupDetails runs before Start, these
		// defaults overwrite the control choice it loaded.
		noneButton.value = false;
		swipingButton.value = true;
		bothButton.value = false;
		tiltButton.value = false;
	}

	public void setupDetails(Manager m)
	{
		manager = m;
		
		if (manager.GetDestCameraMode () == Manager.DestCameraMode.Follow) {
			cameraFollowButton.value = true;
		} else {
			cameraFollowButton.value = false;
		}

		musicButton.value = manager.MusicOn();
		soundFXButton.value = manager.SoundFxOn();


		// Both options allowed maps to the "both" toggle, only one maps to its own toggle, and
		// neither maps to "none". Only the matching toggle is set true; the others are not cleared
		// here.
		if( manager.isAllowedSwipe() && manager.isAllowedTilt() ){
			bothButton.value = true;
		}
		else if( manager.isAllowedSwipe()  ){
			swipingButton.value = true;
		}
		else if( manager.isAllowedTilt() ){
			tiltButton.value = true;
		}
		else{
			noneButton.value = true;
		}
	}

	public void OnMusicButton()
	{
		manager.SetMusic(musicButton.value);
	}

	public void OnSoundFXButton()
	{
		manager.SetSoundFx(soundFXButton.value);
	}


	public void OnCameraFollowButton()
	{
		if (!cameraFollowButton.value) {
			manager.SetDestCameraMode (Manager.DestCameraMode.Static);
		} else {
			manager.SetDestCameraMode (Manager.DestCameraMode.Follow);
		}
	}

	/// <summary>
	/// Acts only when the toggle is switched on: tilt on, swipe off. Switching it off changes
	/// nothing, which leaves the sibling toggle that was turned on to set the options.
	/// </summary>
	public void OnTiltButton()
	{
		bool st = tiltButton.value;
		if( st  )
		{
			manager.SetAllowedTilt(st);
			manager.SetAllowedSwipe(!st);
		}
	}

	/// <summary>
	/// Like the other control handlers, this reacts only to being switched on.
	/// </summary>
	public void OnSwipingButton()
	{	
		bool tst = swipingButton.value;
		if( tst ){

			manager.SetAllowedSwipe( true );
			manager.SetAllowedTilt( false );
		}
	}

	public void OnNoneButton()
	{
		bool tst = noneButton.value;
		if( tst ){		
			manager.SetAllowedSwipe( false );
			manager.SetAllowedTilt( false );
		}
	}

	public void OnBothButton()
	{		
		bool tst = bothButton.value;
		if( tst ){		
			manager.SetAllowedSwipe( true );
			manager.SetAllowedTilt( true );
		}
	}	


	// Update is called once per frame
	void Update () {
	
	}
}
