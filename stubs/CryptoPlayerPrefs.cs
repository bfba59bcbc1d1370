// Stand-in for the CryptoPlayerPrefs plug-in (CryptoPlayerPrefs, CryptoPlayerPrefsX): plain UnityEngine.PlayerPrefs, no encryption.
using UnityEngine;

public static class CryptoPlayerPrefs
{
	public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.GetInt(key, defaultValue);
	public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
	public static bool HasKey(string key) => PlayerPrefs.HasKey(key);
	public static void Save() => PlayerPrefs.Save();
	public static void DeleteAll() => PlayerPrefs.DeleteAll();
}

public static class CryptoPlayerPrefsX
{
	public static bool GetBool(string key, bool defaultValue = false) => PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	public static void SetBool(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);
}
