/*
 * Builds a table of pin looks from parallel inspector arrays, applies a chosen look to a pin's
 * renderer, and keeps per-pin 0/1 selection flags persisted in PlayerPrefs. Awake allocates the
 * table, loads the saved flags and hands them to Manager. The flag array and the table share the
 * length of mats.
 */
using UnityEngine;

public class PinOption
{
	public Material mat;
	public Material colar;
	public GameObject effect;
	public string name;

    public PinOption(Material m,Material c,GameObject o,string n)
	{
		this.mat = m;
		this.colar = c;
		this.effect = o;
		this.name = n;
	}
}

public class PinManager : SingletonPerfect<PinManager> {
	
	public Material[] mats;
	public Material[] colars;
	public GameObject[] effects;
	public string[] names;
	
	private PinOption[] m_pins;
	private int[] m_selectedIds;

	private Manager manager;

	public static PinManager Instance
	{
		get { return (PinManager)mInstance; }
		set { mInstance = value; }
	}

	// Use this for initialization
	void Awake ()
	{
		manager = Manager.Instance;
		init();
		loadSelection();

        manager.savePinSelection(m_selectedIds);
	}
	
	void Start ()
	{
		Debug.Log ("PinManger.Start");

		manager.printSelectedPin ();
	}
		
	public void reloadSelection ()
	{
		manager.getPinSelection (m_selectedIds);
	}

	void init ()
	{
		// mats sets the count. colars is indexed directly, so it must be at least as long, while
		// missing effects or names default to null and a single space.
		m_pins = new PinOption[mats.Length];
		m_selectedIds = new int[mats.Length];
		for (int i = 0; i < mats.Length; i++) 
		{
			GameObject a = null;
			if (effects.Length > i) {
					a = effects [i];
			}
			string n = " ";
			if(names.Length > i) {
				n = names[i];
			}
			m_pins [i] = new PinOption (mats [i], colars [i],a,n);
			m_selectedIds [i] = 0;
		}
	}

	public void setPinOpt (Transform pin, int idx)
	{
        Material[] mtrs;

        // Unity returns a copy of the materials array, so the edited array is assigned back. The
        // renderer needs at least three slots, and only indices that are too large fall back to 0.
        mtrs = pin.renderer.materials;

        if (idx >= m_pins.Length)
            idx = 0;

        PinOption a = getPinOptAtIdx(idx);

        mtrs[0] = a.mat;
        mtrs[1] = a.colar;
        mtrs[2] = a.colar;
		pin.renderer.materials = mtrs;
    }
	
	public PinOption getPinOptAtIdx (int idx)
	{
		return m_pins [idx];
	}

	public void getMarkedSelected (int[] ids)
	{
		for(int i=0;i<m_pins.Length;i++) { ids[i] = 0; }

		bool selected = false;

		for (int i = 0; i < m_selectedIds.Length; i++) {
			ids [i] = m_selectedIds [i];
			if (m_selectedIds [i] == 1) {
				selected = true;
			}
		}

		// If no flag is set, pin 0 is selected both in the caller's array and here, so the result
		// is never empty. ids must be at least count() long.
		if (! selected) {
			ids [0] = 1;
			m_selectedIds [0] = 1;
		}
	}
	
	public int count ()
	{
		return m_pins.Length;
	}
		
	public void saveSelection ()
    {
		for (int i = 0; i < m_selectedIds.Length; i++) {
			PlayerPrefs.SetInt("PinSelection_"+i, m_selectedIds[i]);
        }
	}
	
	public void loadSelection ()
	{
		bool found = false;
		for (int i = 0; i < m_selectedIds.Length; i++) {
			if (PlayerPrefs.HasKey("PinSelection_"+i))
				found = true;
			// GetInt yields 0 for a missing key. Pin 0 is selected and reported to Manager only
			// when no key exists at all.
			m_selectedIds[i] = PlayerPrefs.GetInt("PinSelection_"+i);
		}
        if (!found)
        {
            m_selectedIds[0] = 1;
            manager.setSelectedPin(0, 1);
        }
	}
	
	// Update is called once per frame
	void Update () {
				
	}
}
