using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs.
/// </summary>
public static class StoreManager
{
    public const string coins = "coins";

    public static int GetCoins()
    {
        return PlayerPrefs.GetInt(coins);
    }

    public static void DeductCoins(int amount)
    {
        PlayerPrefs.SetInt(coins, GetCoins() - amount);
    }
}
