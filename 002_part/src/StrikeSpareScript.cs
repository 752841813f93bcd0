using UnityEngine;

/// <summary>
/// Shows the banner, grows it, then shrinks and hides it again after delayTime.
/// </summary>
public class StrikeSpareScript : MonoBehaviour {

	public GameObject banner;
	public Vector3 scaleToSize = Vector3.one;
	public Vector3 scaleDownSize = Vector3.zero;
	public float scaleToTime = 1;
	public float delayTime = 1;

	public void OnShow(){
		banner.SetActive(true);
		iTween.ScaleTo(banner, iTween.Hash("scale", scaleToSize, "time", scaleToTime,"oncompletetarget",this.gameObject,"oncomplete","scaleUpToFunc"));
	}

	void scaleUpToFunc() {
		iTween.ScaleTo(banner, iTween.Hash("scale", scaleDownSize, "time", scaleToTime,"delay",delayTime,"oncompletetarget",this.gameObject,"oncomplete","scaleDownToFunc"));
	}

	void scaleDownToFunc() {
		banner.SetActive(false);
	}
}
