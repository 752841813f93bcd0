using System;
using UnityEngine;

/// <summary>
/// The host example: starts the game on its main menu and runs one typed command a line from
/// standard input, until the input ends, "quit", or the game quits.
/// Options: --prefs FILE (where the saved preferences live, default bowling.prefs),
/// --language NAME (the device language, e.g. German), --quiet (no game log).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "bowling.prefs";
		SystemLanguage language = SystemLanguage.English;
		bool quiet = false;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--language") language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i]);
			else if (args[i] == "--quiet") quiet = true;
		}
		Shell.Start(prefs, language);
		Host.echoLog = !quiet;
		Host.Say(Shell.Help);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Host.Say("> " + line);
			if (!Shell.Run(line)) break;
		}
		return 0;
	}
}
