// Stand-in for the NGUI user-interface plugin (not its code): labels, toggles, grid and table
// layout, the draggable camera and the localization lookup, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

/// <summary>Toggles of one group number act as radio buttons: switching one on switches the others off.</summary>
public class UIToggle : MonoBehaviour {
	static readonly List<UIToggle> list = new List<UIToggle>();

	public int group;
	bool state;

	public bool value {
		get { return state; }
		set {
			if (value && group != 0)
				foreach (UIToggle other in list)
					if (other != this && other.group == group) other.state = false;
			state = value;
		}
	}

	void OnEnable () { list.Add(this); }
	void OnDisable () { list.Remove(this); }
}

/// <summary>Dragging the UI is the host's business; the game only holds a reference.</summary>
public class UIDraggableCamera : MonoBehaviour {
}

public class UIGrid : MonoBehaviour {
	/// <summary>Cells per row; 0 puts every child in one row.</summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	/// <summary>Child i goes to column i % maxPerLine of row i / maxPerLine, rows going down.</summary>
	public void Reposition () {
		for (int i = 0; i < transform.childCount; i++) {
			int col = maxPerLine > 0 ? i % maxPerLine : i;
			int row = maxPerLine > 0 ? i / maxPerLine : 0;
			transform.GetChild(i).localPosition = new Vector3(col * cellWidth, -row * cellHeight, 0f);
		}
	}
}

public class UITable : MonoBehaviour {
	public float cellHeight = 200f;

	/// <summary>Stacks the children in one column, going down.</summary>
	public void Reposition () {
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(0f, -i * cellHeight, 0f);
	}
}

/// <summary>
/// Reads the game's Localization.txt (CSV: first column the key, the header row names the
/// languages) once, from the program's directory.
/// </summary>
public static class Localization {
	static string current = "English";
	static List<string> languages;
	static Dictionary<string, string[]> entries;

	public static string language { get { return current; } set { current = value; } }

	/// <summary>The text for the current language, else the English text, else the key itself.</summary>
	public static string Get (string key) {
		Load();
		string[] row;
		if (key == null || !entries.TryGetValue(key, out row)) return key;
		string text = Cell(row, languages.IndexOf(current));
		if (string.IsNullOrEmpty(text)) text = Cell(row, languages.IndexOf("English"));
		return string.IsNullOrEmpty(text) ? key : text;
	}

	static string Cell (string[] row, int column) {
		return column >= 0 && column + 1 < row.Length ? row[column + 1] : null;
	}

	static void Load () {
		if (entries != null) return;
		languages = new List<string>();
		entries = new Dictionary<string, string[]>();
		string path = Path.Combine(AppContext.BaseDirectory, "Localization.txt");
		if (!File.Exists(path)) {
			Debug.LogError("Localization: no " + path);
			return;
		}
		bool header = true;
		foreach (string line in File.ReadAllLines(path)) {
			if (line.Trim().Length == 0) continue;
			string[] row = Split(line);
			if (header) {
				header = false;
				for (int c = 1; c < row.Length; c++) languages.Add(row[c].Trim());
			} else {
				entries[row[0]] = row;
			}
		}
	}

	/// <summary>Splits at commas; a field in double quotes may hold commas, "" is a quote.</summary>
	static string[] Split (string line) {
		List<string> fields = new List<string>();
		System.Text.StringBuilder field = new System.Text.StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++) {
			char ch = line[i];
			if (quoted && ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
			else if (ch == '"') quoted = !quoted;
			else if (ch == ',' && !quoted) { fields.Add(field.ToString()); field.Clear(); }
			else field.Append(ch);
		}
		fields.Add(field.ToString());
		return fields.ToArray();
	}
}
