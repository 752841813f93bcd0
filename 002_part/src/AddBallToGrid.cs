/*
 * Sets up a grid of ball-choice cells that already exists in the scene. Start sizes the grid to
 * two lines, gives each cell's BallSelection its ball index, and dresses the cell's "ball display"
 * child with that ball's display look through BallManager. refresh later re-syncs each cell's tick
 * mark. The managers are fetched in Awake so Start can use them.
 */
using UnityEngine;

public class AddBallToGrid : MonoBehaviour {

	public UIGrid g;
	public GameObject gobj;
	public GameObject grid;
	public UIDraggableCamera uiDraggableCamera;
	private GameObject[] items;
	public Vector3 loc = new Vector3(0f, 0f, 0f);
	public float scale = 1.0f;

	public BallManager ballManager;

	public Manager manager;

	// Use this for initialization
	void Awake () {
		manager = Manager.Instance;
		ballManager = BallManager.Instance;
	}

	void Start () {
		init ();
	}

	public void refresh() {
		int maxCount = ballManager.count ();
		for (int i = 0; i < maxCount && i < g.transform.childCount; ++i) {
			Transform cube = g.transform.GetChild (i);
			if (cube && ballManager) {
				BallSelection sel = cube.GetComponent<BallSelection>();
				if(sel)
				{
					sel.refresh ();
				}
			}
		}
	}

	void init () {
		Debug.Log ("AddItemToGrid.Start");

		int M = ballManager.count ();
		// 예외처리.
		if (g.transform.childCount < M) {
			M = g.transform.childCount;
		}

		// maxPerLine is M/2 rounded up so the cells fill at most two lines; for 5 balls, 5/2 = 2,
		// plus 1 for the odd remainder, gives 3.
		int max_per_line = M / 2;
		items = new GameObject[M];
		if((M % 2) != 0)
		{
			max_per_line++;
		}
		g.maxPerLine = max_per_line;
		g.Reposition ();

		// j counts only cells that have a "ball display" child, so a cell without one is skipped
		// and the later cells take lower ball indices.
		int j = 0;
		for (int i = 0; i < M; ++i) {
			Transform cube = g.transform.GetChild (i);
			Transform ball = cube.FindChild("ball display");
			if (ball && ballManager) {
				items[j] = cube.gameObject;
				cube.gameObject.GetComponent<BallSelection>().setBallIdx (j);

				ballManager.setBallOpt (ball, j, true);
				++ j;
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
