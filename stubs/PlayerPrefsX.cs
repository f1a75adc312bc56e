// Replacement for PlayerPrefsX, a community script that keeps bools and string arrays in
// PlayerPrefs: an array is its length under the key and each item under key_i.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key, bool defaultValue)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) == 1 : defaultValue;
	}

	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	public static string[] GetStringArray(string key) { return GetStringArray(key, "", 0); }

	// A never-saved array is defaultSize items of defaultValue.
	public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
	{
		bool saved = PlayerPrefs.HasKey(key);
		string[] array = new string[saved ? PlayerPrefs.GetInt(key) : defaultSize];
		for (int i = 0; i < array.Length; i++)
			array[i] = saved ? PlayerPrefs.GetString(key + "_" + i) : defaultValue;
		return array;
	}

	public static void SetStringArray(string key, string[] array)
	{
		PlayerPrefs.SetInt(key, array.Length);
		for (int i = 0; i < array.Length; i++) PlayerPrefs.SetString(key + "_" + i, array[i]);
	}
}
