/*
 * Sets up a grid of pin-choice cells that already exists in the scene. Start logs the selected pin
 * through Manager, sizes the grid to two lines, gives each cell's PinSelection its pin index, and
 * applies that pin's look to the cell's "pin" child through PinManager. refresh later re-syncs
 * each cell's PinSelection. The managers are fetched in Awake so Start can use them.
 */
using UnityEngine;

public class AddPinToGrid : MonoBehaviour {

	public UIGrid g;
	public GameObject gobj;
	public GameObject grid;
	public UIDraggableCamera uiDraggableCamera;
	private GameObject[] items;
	public Vector3 loc = new Vector3(0f, 0f, 0f);
	public float scale = 1.0f;

	public PinManager pinManager;
	
	public Manager manager;
	// Use this for initialization
	void Awake () {
		manager = Manager.Instance;
		pinManager = PinManager.Instance;
	}
	
	void Start () {
		init ();
	}
	
	public void refresh() {
		int maxCount = pinManager.count ();
		for (int i = 0; i < maxCount && i < g.transform.childCount; ++i) {
			Transform cube = g.transform.GetChild (i);
			if (cube && pinManager) {
				PinSelection sel = cube.GetComponent<PinSelection>();
				if(sel)
				{
					sel.refresh ();
				}
			}
		}
	}
	
	void init () {
		Debug.Log ("AddItemToGrid.Start");
		
		manager.printSelectedPin ();
		
		int M = pinManager.count ();
		// 예외처리.
		if (g.transform.childCount < M) {
			// Extra pins beyond the number of child cells get no cell.
			M = g.transform.childCount;
		}
		
		// maxPerLine is M/2 rounded up, so the cells fill at most two lines; for 7 pins, 7/2 = 3,
		// plus 1, gives 4.
		int max_per_line = M / 2;
		items = new GameObject[M];
		if((M % 2) != 0)
		{
			max_per_line++;
		}
		g.maxPerLine = max_per_line;
		g.Reposition ();
		
		// j counts only cells that have a "pin" child, so the pin indices stay contiguous when a
		// cell lacks one.
		int j = 0;
		for (int i = 0; i < M; ++i) {
			Transform cube = g.transform.GetChild (i);
			Transform pin = cube.FindChild("pin");
			if (pin && pinManager) {
				items[j] = cube.gameObject;
				cube.gameObject.GetComponent<PinSelection>().setPinIdx (j);
				pinManager.setPinOpt (pin, j);
				++ j;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
