using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's typed commands, one a line: each turns into taps, keys, swipes, physics outcomes or
/// frames of the game.
/// </summary>
public static class Shell
{
	public const string Help =
		"commands: tap <button> [<parent>] | escape | wait <seconds> | show | load <level> | swipe <x1> <y1> <x2> <y2> [<seconds>]\n" +
		"          | knock <pin numbers> | tilt <x> | screen <width> <height> | water <steps> | quit";

	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	/// <summary>Starts the game on its first level, as the device would.</summary>
	public static void Start(string prefsFile, SystemLanguage language = SystemLanguage.English)
	{
		Host.Reset(prefsFile);
		Host.language = language;
		if (!Host.HasLevel("MainMenu")) Scenes.RegisterAll();
		Host.LoadLevel("MainMenu");
		Host.Step(1f / 30f);
	}

	/// <summary>Runs one command; false when the game has quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		switch (words[0]) {
		case "tap":
			Tap(words[1], words.Length > 2 ? words[2] : null);
			Frame();
			break;
		case "escape":
			Host.PressKey(KeyCode.Escape);
			Frame();
			break;
		case "wait":
			Host.Run(Number(words[1]));
			break;
		case "show":
			Show();
			break;
		case "load":
			Application.LoadLevel(words[1]);
			Frame();
			break;
		case "swipe":
			Swipe(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])), words.Length > 5 ? Number(words[5]) : 0.3f);
			break;
		case "knock":
			Knock(words.Skip(1).Select(w => int.Parse(w)).ToArray());
			break;
		case "tilt":
			Host.SetAcceleration(new Vector3(Number(words[1]), 0f, 0f));
			break;
		case "screen":
			Screen.width = (int)Number(words[1]);
			Screen.height = (int)Number(words[2]);
			break;
		case "water":
			Water.Run((int)Number(words[1]));
			break;
		case "quit":
			return false;
		default:
			Host.Say(Help);
			break;
		}
		return !Host.QuitRequested;
	}

	/// <summary>One frame; when it loaded a level, one more, so the level has started.</summary>
	static void Frame()
	{
		string level = Application.loadedLevelName;
		Host.Step(1f / 30f);
		if (level != Application.loadedLevelName) Host.Step(1f / 30f);
	}

	static float Number(string word) { return float.Parse(word, Invariant); }

	/// <summary>Taps the button of that name on screen (under the named parent, where two share a name).</summary>
	public static void Tap(string name, string parent)
	{
		HostButton button = Host.Live()
			.Where(o => o.name == name && Visible(o.transform) && (parent == null || o.transform.parent != null && o.transform.parent.name == parent))
			.Select(o => o.GetComponent<HostButton>()).FirstOrDefault(b => b != null);
		if (button == null) Host.Say("no button " + name + " on screen");
		else button.Tap();
	}

	/// <summary>A swipe over the screen: pressed at from, moved over the seconds, released at to.</summary>
	public static void Swipe(Vector2 from, Vector2 to, float seconds)
	{
		Host.MouseDown(from);
		Host.Step(1f / 30f);
		int frames = Math.Max(1, (int)Math.Round(seconds * 30f) - 1);
		for (int i = 1; i <= frames; i++) {
			float t = (float)i / frames;
			Host.MouseMove(new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t));
			Host.Step(1f / 30f);
		}
		Host.MouseUp(to);
		Host.Step(1f / 30f);
	}

	/// <summary>The physics outcome of a throw: these pins tip over and are hit by a neighbour.</summary>
	public static void Knock(int[] numbers)
	{
		GameObject set = GameObject.Find("BowlingSet");
		foreach (int n in numbers) {
			Transform pin = set.transform.Find("pin_" + n);
			pin.eulerAngles = new Vector3(0f, 0f, 90f);
			pin.position += new Vector3(0f, -0.3f, -0.5f);
			Host.Collide(pin.gameObject, set.transform.Find("pin_" + (n % 10 + 1)).gameObject, new Vector3(0f, 0f, 10f));
		}
	}

	/// <summary>What is on screen: the level, each UI root's active windows, buttons and texts.</summary>
	public static void Show()
	{
		Host.Say("level " + Application.loadedLevelName + " at " + Time.time.ToString("0.0", Invariant) + " s");
		foreach (GameObject root in Host.Live().Where(o => o.name == "UI Root" && o.activeInHierarchy)) {
			Host.Say("windows: " + string.Join(" ", root.transform.Cast<Transform>().Where(t => Visible(t) && t.GetComponent<HostButton>() == null).Select(t => t.name)));
			List<string> buttons = new List<string>(), texts = new List<string>();
			Walk(root.transform, buttons, texts);
			Host.Say("buttons: " + string.Join(" ", buttons));
			if (texts.Count > 0) Host.Say("texts: " + string.Join(" | ", texts));
		}
		PinsDisplayScript triangle = UnityEngine.Object.FindObjectOfType<PinsDisplayScript>();
		if (triangle != null)
			Host.Say("pin triangle: " + string.Join(" ", Enumerable.Range(1, 10).Select(n => triangle.pins[n - 1].activeSelf ? n.ToString() : "_")));
		TOD_Sky sky = UnityEngine.Object.FindObjectOfType<TOD_Sky>();
		if (sky != null) Host.Say("sky at hour " + sky.Cycle.Hour.ToString("0.0", Invariant));
		string[] cameras = Host.Live().Where(o => o.activeInHierarchy && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled).Select(o => o.name).ToArray();
		if (cameras.Length > 0) Host.Say("camera: " + string.Join(" ", cameras));
		BowlingScript bowling = UnityEngine.Object.FindObjectOfType<BowlingScript>();
		if (bowling != null && Camera.main != null) {
			Vector3 launch = Camera.main.WorldToScreenPoint(bowling.lauchBase.position);
			Host.Say("launch base on screen at " + launch.x.ToString("0", Invariant) + " " + launch.y.ToString("0", Invariant));
		}
		if (bowling != null) {
			Transform set = bowling.bowlingSet.transform;
			Host.Say("pins standing: " + string.Join(" ", Enumerable.Range(1, 10).Where(n => set.Find("pin_" + n).gameObject.activeSelf)));
		}
	}

	/// <summary>Active and not parked off the screen, as the game hides some panels.</summary>
	static bool Visible(Transform t)
	{
		return t.gameObject.activeInHierarchy && Math.Abs(t.position.x) <= 2f && Math.Abs(t.position.y) <= 1f;
	}

	static void Walk(Transform t, List<string> buttons, List<string> texts)
	{
		foreach (Transform child in t) {
			if (!Visible(child)) continue;
			HostButton button = child.GetComponent<HostButton>();
			UIToggle toggle = child.GetComponent<UIToggle>();
			UILabel label = child.GetComponent<UILabel>();
			Transform tick = child.Find("tick");
			if (toggle != null) buttons.Add(child.name + (toggle.value ? "[x]" : "[ ]"));
			else if (button != null) buttons.Add(child.name + (tick != null && tick.gameObject.activeSelf ? "(ticked)" : ""));
			if (label != null && label.enabled && label.text.Trim().Length > 0) texts.Add(child.name + "=" + label.text);
			Walk(child, buttons, texts);
		}
	}
}
