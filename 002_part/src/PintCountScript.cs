/*
 * Animates a count label. Show writes the number and scales the group up, then after delayTime
 * scales it back down and turns off the effect. OnShow switches the effect on and shows 8.
 */
using UnityEngine;

public class PintCountScript : MonoBehaviour {

	public GameObject countGroup;
	public GameObject effect;
	public Vector3 scaleToSize;
	public Vector3 scaleDownSize;
	
	UILabel label;
	public float scaleToTime =1;
	public float delayTime =1;


	// Use this for initialization
	void Start () {
		label = countGroup.GetComponentInChildren<UILabel>();
	}
	
	public void OnShow(){
		
		if(effect)
			effect.SetActive(true);
		Show(8);
	}
	
	public void Show(int pin_fallen){
		string label_text = string.Empty+pin_fallen;
		label.text = label_text;
		// iTween calls oncomplete by method name on oncompletetarget, so renaming scaleUpToFunc
		// breaks the chain. label is only found in Start, so Show must not run before it.
		iTween.ScaleTo(countGroup, iTween.Hash("scale", scaleToSize, "time", scaleToTime,"oncompletetarget",this.gameObject,"oncomplete","scaleUpToFunc"));
	}

	void scaleUpToFunc() {
		
		iTween.ScaleTo(countGroup, iTween.Hash("scale", scaleDownSize, "time", scaleToTime,"delay",delayTime,"oncompletetarget",this.gameObject,"oncomplete","scaleDownToFunc"));
		if(effect)
			effect.SetActive(false);
	}
	
	void scaleDownToFunc() {
		
		if(effect)
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
