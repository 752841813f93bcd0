using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's own wiring of a UI button in a scene (what the scene file and NGUI's button would
/// hold): a tap sends OnClick to the button's own scripts, then calls the handler on its target.
/// On a toggle the tap first switches the UIToggle (one of a group only switches on), and every
/// toggle that changes calls its handler.
/// </summary>
public class HostButton : MonoBehaviour
{
	public MonoBehaviour target;
	public string method;

	public void Tap()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) {
			if (toggle.group != 0 && toggle.value) return;
			List<HostButton> switchedOff = new List<HostButton>();
			foreach (Transform sibling in transform.parent) {
				UIToggle other = sibling.GetComponent<UIToggle>();
				if (other != null && other != toggle && toggle.group != 0 && other.group == toggle.group && other.value) switchedOff.Add(sibling.GetComponent<HostButton>());
			}
			toggle.value = !toggle.value;
			foreach (HostButton other in switchedOff) other.Call();
		}
		Call();
	}

	void Call()
	{
		gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		if (target != null && method != null) target.SendMessage(method);
	}
}
