/*
 * Data for one ball: its plain material, gameplay effect prefab, display effect prefab, and label.
 */
using UnityEngine;

public class BallOption
{
	public Material mat;
	public GameObject effect;
	public GameObject effect_display;
	public string name;
	
	public BallOption(Material m, GameObject o, GameObject o_small, string n)
	{
		mat = m;
		effect = o;
		
		if (o_small) {
			effect_display = o_small;
		}
		
		name = n;
	}
}
