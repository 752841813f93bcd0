using UnityEngine;

/// <summary>
/// Holds trans at its starting local y every frame; isX and isZ are never read.
/// </summary>
public class FixPositionScript : MonoBehaviour {
	
	//f i x yposition
	public bool isX = false;
	public bool isY = true;
	public bool isZ = false;

	//original loc
	private Vector3 origPos = new Vector3(0f,0f,0f);
	/// <summary>
	/// Kept as a field so a new vector is not made each frame.
	/// </summary>
	private Vector3 newPos = new Vector3(0f,0f,0f);

	//pin transform
	public Transform trans;

	// Use this for initialization
	void Start () {
		//remember original position
		origPos = trans.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		//if fix only y
		if( isY ) {
			//make it original y
			newPos.x = trans.localPosition.x;
			newPos.y = origPos.y;
			newPos.z = trans.localPosition.z;
			//save
			trans.localPosition = newPos;
		}//isY
	}
}
