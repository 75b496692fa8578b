// Stand-in for PlayerPrefsX (not the script): a long kept in PlayerPrefs with its whole range.
using UnityEngine;

public static class PlayerPrefsX {
	public static long GetLong(string key) {
		long value;
		long.TryParse(PlayerPrefs.GetString(key), out value);
		return value;
	}

	public static void SetLong(string key, long value) {
		PlayerPrefs.SetString(key, value.ToString());
	}
}
