// Stand-in for the XLocalization asset: reads the game's Localization.txt (key=text lines) beside
// the program and gives the text for a key, or the key itself when the file lacks it.
using System;
using System.Collections.Generic;
using System.IO;

public static class XLocalization {

	static Dictionary<string, string> texts;

	public static string Get (string key) {
		if (texts == null) {
			texts = new Dictionary<string, string> ();
			foreach (var line in File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Localization.txt"))) {
				int i = line.IndexOf ('=');
				if (i > 0)
					texts [line.Substring (0, i)] = line.Substring (i + 1);
			}
		}
		string text;
		return texts.TryGetValue (key, out text) ? text : key;
	}
}
