/*
 * Tick-mark toggle for one ball cell. A click flips the mark and writes 1 or 0 for its ball index
 * into Manager. setBallIdx, refresh and the first Update copy Manager's selection back onto the
 * mark.
 */
using UnityEngine;

public class BallSelection : MonoBehaviour {

	public Transform tickMark;

	private BallManager ballManager;

	private int ballIdx;

	private Manager manager;

	private bool isFirstTime = true;

	// Use this for initialization
	void Awake () {
		ballManager = BallManager.Instance;
		manager = Manager.Instance;
	}
	void Start () {
	}

	public void setBallIdx(int idx) {
		ballIdx = idx;
		tickMark.gameObject.active = manager.isSelectedBall (ballIdx);
	}

	public void OnClick() {

		tickMark.gameObject.active = !tickMark.gameObject.active;
		if (tickMark.gameObject.active) {
			manager.setSelectedBall (ballIdx, 1);
				} else {
			manager.setSelectedBall (ballIdx, 0);
				}
	}

	public void refresh() {
		tickMark.gameObject.active = manager.isSelectedBall (ballIdx);
	}

	// Update is called once per frame
	void Update () {
		// Copies Manager's state onto the mark on the first frame only; after that, changes come
		// through OnClick, setBallIdx or refresh.
		if (isFirstTime) {
			tickMark.gameObject.active = manager.isSelectedBall (ballIdx);
			isFirstTime = false;
		}
	}
}
