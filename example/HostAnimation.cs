using UnityEngine;

/// <summary>
/// The host's stand-in for an animation clip's events (Unity's Animation is not here): at its start
/// it sends "tourStartTrigger" to its object, and "tourEndTrigger" once the clip's length has run.
/// </summary>
public class HostAnimation : MonoBehaviour
{
	public float length = 4f;
	float started;
	bool ended;

	void Start()
	{
		started = Time.time;
		SendMessage("tourStartTrigger");
	}

	void Update()
	{
		if (ended || Time.time < started + length) return;
		ended = true;
		SendMessage("tourEndTrigger");
	}
}
