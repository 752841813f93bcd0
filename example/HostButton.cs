using UnityEngine;

/// <summary>
/// The host's own wiring of a UI button in a scene (what the scene file and NGUI's button would
/// hold): a tap sends OnClick to the button's own scripts, then calls the handler on its target.
/// On a toggle the tap first switches the UIToggle; toggles with the same group number under one
/// parent act as radio buttons, and every toggle that changes calls its handler.
/// </summary>
public class HostButton : MonoBehaviour
{
	public MonoBehaviour target;
	public string method;
	public int group;

	public void Tap()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null && group != 0) {
			if (toggle.value) return;
			foreach (Transform sibling in transform.parent) {
				HostButton other = sibling.GetComponent<HostButton>();
				UIToggle otherToggle = sibling.GetComponent<UIToggle>();
				if (other != null && other != this && other.group == group && otherToggle != null && otherToggle.value) {
					otherToggle.value = false;
					other.Call();
				}
			}
		}
		if (toggle != null) toggle.value = !toggle.value;
		Call();
	}

	void Call()
	{
		gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		if (target != null && method != null) target.SendMessage(method);
	}
}
