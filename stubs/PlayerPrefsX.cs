// Stand-in for PlayerPrefsX, the PlayerPrefs helper for arrays: a bool array is kept in PlayerPrefs
// as a string of 0s and 1s.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        string saved = PlayerPrefs.GetString(key);
        return saved == "" ? Enumerable.Repeat(defaultValue, defaultSize).ToArray() : saved.Select(c => c == '1').ToArray();
    }

    public static bool SetBoolArray(string key, bool[] boolArray)
    {
        PlayerPrefs.SetString(key, string.Concat(boolArray.Select(b => b ? '1' : '0')));
        return true;
    }
}
