/*
 * On Start, clones the item prefab six times under tableGobj, scales each clone uniformly by
 * scale, and has the table lay them out.
 */
using UnityEngine;

public class AddItemToTable : MonoBehaviour {

	public UITable table;
	public GameObject item;
	public GameObject tableGobj;
	public Vector3 loc = new Vector3(0f, 0f, 0f);
	public float scale = 1.0f;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < 6; ++i) {
			GameObject goItem = Instantiate(item) as GameObject;
			goItem.transform.parent = tableGobj.transform;
			goItem.transform.localScale = new Vector3 (scale, scale, scale);
			// Only loc.y is used here; x and z are zero before Reposition arranges the items.
			goItem.transform.position = new Vector3 (0, loc.y, 0f);
		}
		table.Reposition ();
	}

	// Update is called once per frame
	void Update () {

	}
}
