using UnityEngine;

/// <summary>
/// Puts the streak name ("Double", "Turkey", "Excellent") on the label and shows it like a banner.
/// </summary>
public class StrikeNamesScript : StrikeSpareScript {

	public UILabel label;

	public void Show(string name){
		label.text = name;
		OnShow();
	}
}
