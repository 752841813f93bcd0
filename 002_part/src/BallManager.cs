/*
 * Singleton holding one BallOption per entry of effects, plus a parallel array of selection flags
 * where 1 means selected. Awake builds the options, loads the flags from PlayerPrefs and hands
 * them to Manager. getStartBallIdx and getNexBallIdx then pull the flags back from Manager and
 * walk them to pick balls in turn. setBallOpt dresses a ball transform. initEffects must run
 * before loadSelection, because loadSelection loops over the flag array that initEffects sizes.
 */
using UnityEngine;

public class BallManager : SingletonPerfect<BallManager>
{
	// effects
	public GameObject[] effects;
	public GameObject[] effects_display;

	public string[] names;

	// balls
	BallOption[] m_balls;
	
	// balls selected tick.
	int[] m_selectedIds;

	int m_curBallIdx;

	private Manager manager;

    public static BallManager Instance
    {
        get { return mInstance; }
        set { mInstance = (BallManager)value; }
    }
    
	// Use this for initialization
	void Awake () {
		manager = Manager.Instance;
		initEffects ();
		loadSelection ();
		manager.saveBallSelection (m_selectedIds);
	}
	
	void Start () {
		Debug.Log ("BallManger.Start");
	}

	public void reloadSelection() {
		manager.getBallSelection (m_selectedIds);
	}

	void initEffects() {
		m_balls = new BallOption[effects.Length];
		m_selectedIds = new int[effects.Length];
		for(int i = 0; i < effects.Length; ++i)
		{
			GameObject go = null;
			go = effects[i];

			GameObject go_display = null;
			if(effects_display.Length > i)
			{
				go_display = effects_display[i];
			}

			// A ball with no matching entry in names is labelled with a single space.
			string name = " ";
			if(names.Length > i)
			{
				name = names[i];
			}

			// Each effects entry needs a renderer; its shared material becomes the ball's plain
			// material.
			m_balls[i] = new BallOption(go.transform.renderer.sharedMaterial, go, go_display, name);
			m_selectedIds[i] = 0;
		}
		
		m_curBallIdx = 0;
	}

	/// <summary>
	/// Refreshes the flags from Manager and returns the first flagged index, or 0 if none is
	/// flagged. It also resets the cycle position used by getNexBallIdx.
	/// </summary>
	public int getStartBallIdx() {
		int retIdx = 0;
		manager.getBallSelection (m_selectedIds);

		for (int i = 0; i < m_selectedIds.Length; ++i) {
						if (m_selectedIds[i] == 1) {
								retIdx = i;
								break;
						}
				}

		m_curBallIdx = retIdx;
		return retIdx;
	}

	/// <summary>
	/// Steps circularly to the next flagged ball; with flags [1,0,1] and the current index 0, it
	/// checks 1, moves to 2 and returns 2. defenceIdx bounds the loop when nothing is flagged.
	/// </summary>
	public int getNexBallIdx() {

		int defenceIdx = 0;

		m_curBallIdx++;
		if(m_curBallIdx >= m_selectedIds.Length)
		{
			m_curBallIdx = 0;
		}
		while (m_selectedIds [m_curBallIdx] != 1 && defenceIdx <= m_selectedIds.Length) {
				++ m_curBallIdx;
				++ defenceIdx;
				if(m_curBallIdx >= m_selectedIds.Length)
				{
					m_curBallIdx = 0;
				}
		}
		return m_curBallIdx;
	}

	/// <summary>
	/// An index past the end falls back to ball 0. Gameplay balls get the effect prefab and display
	/// balls get effect_display, each parented to the ball. The ball then takes the spawned
	/// effect's materials, or else just swaps its first material for opt.mat.
	/// </summary>
	public void setBallOpt(Transform ball, int idx, bool display = false)
	{
		Material[] tempMats =  ball.renderer.materials;
		if (idx >= m_balls.Length) {
						idx = 0;
				}
		BallOption opt = getBallOptAtIdx (idx);
        
		GameObject effect = null;
		if (!display && opt.effect) {
			effect = (GameObject)Instantiate (opt.effect);

			effect.SetActive (true);
			
			effect.transform.position = ball.position;
			effect.transform.parent = ball;
		} else if(display && opt.effect_display) {
			effect = (GameObject)Instantiate (opt.effect_display);
			
			effect.SetActive (true);
			
			effect.transform.position = ball.position;
			effect.transform.parent = ball;
		}
		
		if ((opt.effect || opt.effect_display) && (bool)(effect)) {
			tempMats = effect.transform.renderer.materials;
		} else {
			tempMats[0] = opt.mat;
		}
		
		ball.renderer.materials = tempMats;
	}

	public BallOption getBallOptAtIdx (int idx) {
		return m_balls [idx];
	}

	/// <summary>
	/// ids must be at least as long as the ball list.
	/// </summary>
	public void getMarkedSelected(int[] ids) {
		for (int i = 0; i < m_balls.Length; ++i) {
			ids[i] = 0;
		}

		// copy
		for (int i = 0; i < m_selectedIds.Length; ++i) {
			ids[i] = m_selectedIds[i];
		}
	}

	public int count () {
		return m_balls.Length;
	}

	public void saveSelection()
	{
		for (int i = 0; i < m_selectedIds.Length; ++i) {
			// Each flag is stored under "BallSelection_" plus its index, the same keys
			// loadSelection reads.
			PlayerPrefs.SetInt("BallSelection_"+i, m_selectedIds[i]);
		}
	}

	public void loadSelection()
	{
		bool isDataExist = false;
		for (int i = 0; i < m_selectedIds.Length; ++ i) {
			if (PlayerPrefs.HasKey("BallSelection_"+i)) {
				isDataExist = true;
				m_selectedIds[i] = PlayerPrefs.GetInt("BallSelection_"+i);
			}
		}
		
	    // When no key was stored yet, the first ball starts selected.
	    if (!isDataExist && m_selectedIds.Length > 0)
	    {
            m_selectedIds[0] = 1;
	    }
	}

	// Update is called once per frame
	void Update () {

	}
}
