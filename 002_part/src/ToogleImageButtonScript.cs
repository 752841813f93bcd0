using UnityEngine;

/// <summary>
/// A button with two images; one shows at a time.
/// </summary>
public class ToogleImageButtonScript : MonoBehaviour {

	public GameObject imageOne;
	public GameObject imageTwo;

	public void showImageOne()
	{
		imageOne.SetActive(true);
		imageTwo.SetActive(false);
	}

	public void showImageTwo()
	{
		imageOne.SetActive(false);
		imageTwo.SetActive(true);
	}
}
