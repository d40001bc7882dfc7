/*
 * Thin static wrapper over PlayerPrefs for the player's saved values. Save writes pending changes
 * out, and BaseApplication calls it when the app pauses.
 */
using UnityEngine;

/// <summary>
/// The player's saved data.
/// </summary>
public static class DB
{
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// Longs are stored as text, since PlayerPrefs integers are 32-bit; text that does not parse as
    /// a long gives 0.
    /// </summary>
    public static long GetLong(string key)
    {
        long value;
        long.TryParse(PlayerPrefs.GetString(key), out value);
        return value;
    }

    public static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void DeleteKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
