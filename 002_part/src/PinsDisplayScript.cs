/*
 * Hides or shows one of ten pins; hidePin takes a 1-based number, so pin 1 is pins[0] and true
 * hides it.
 */
using UnityEngine;

public class PinsDisplayScript : MonoBehaviour {
	public GameObject[]	pins = new GameObject[10];

	public PinsDisplayScript ()
	{
	}

	public void hidePin (int num , bool flg)
	{
		pins[num-1].active = ! flg;
	}
}
