using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, on a fresh preferences file, and keeps what it says.</summary>
public sealed class Play
{
	public readonly List<string> Said = new List<string>();
	public readonly string Prefs;

	/// <summary>A restart when given the preferences file of an earlier start.</summary>
	public Play(string prefs = null, SystemLanguage language = SystemLanguage.English)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Host.output = Said.Add;
		Shell.Start(Prefs, language);
	}

	public Play Do(params string[] lines)
	{
		foreach (string line in lines) Shell.Run(line);
		return this;
	}

	public string Show()
	{
		int from = Said.Count;
		Shell.Show();
		return string.Join("\n", Said.Skip(from));
	}

	public string Line(string prefix) { return Show().Split('\n').FirstOrDefault(l => l.StartsWith(prefix)) ?? ""; }

	public static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }
	/// <summary>The text of the named label, shown or not.</summary>
	public static string Text(string name) { return Host.Live().First(o => o.name == name).GetComponent<UILabel>().text; }

	/// <summary>One ball: a straight swipe from the launch base, the pins the physics knocked, the wait for the next ball.</summary>
	public Play Bowl(params int[] pins)
	{
		Do("swipe 540 700 540 1300 0.3");
		if (pins.Length > 0) Do("knock " + string.Join(" ", pins));
		return Do("wait 12");
	}

	public static int[] All = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
}
