using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The query of the page address, after '?': pairs split on '&' and '=', keys and values
/// URL-decoded. For example "?lvl=ab12" gives the key "lvl" with the value "ab12".
/// </summary>
public class RequestParameters : MonoBehaviour {
	private static Dictionary<string, string> parameters = new Dictionary<string, string>();

	public void setIt() {
		parameters = new Dictionary<string, string>();
		string theURL = Application.absoluteURL;
		if (theURL == null) { return; }
		int queryAt = theURL.IndexOf('?');
		if (queryAt < 0) { return; }
		string[] pairs = theURL.Substring(queryAt + 1).Split('&');
		for (int i = 0; i < pairs.Length; i++) {
			if (pairs[i].Length == 0) { continue; }
			int equalsAt = pairs[i].IndexOf('=');
			if (equalsAt < 0) {
				parameters[decode(pairs[i])] = string.Empty;
			} else {
				parameters[decode(pairs[i].Substring(0, equalsAt))] = decode(pairs[i].Substring(equalsAt + 1));
			}
		}
	}

	static string decode(string theS) {
		return System.Uri.UnescapeDataString(theS.Replace('+', ' '));
	}

	public static bool HasKey(string key) {
		return parameters.ContainsKey(key);
	}

	public static string GetValue(string key) {
		string value;
		if (parameters.TryGetValue(key, out value)) { return value; }
		return string.Empty;
	}
}
