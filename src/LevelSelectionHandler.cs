using UnityEngine;

/// <summary>
/// The level buttons; as many levels are unlocked as levelsCompleted holds, one on a first run.
/// </summary>
public class LevelSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Zero-based.
    /// </summary>
    public static int currentLevel;
    public static int unlockedLevels;

    void Awake()
    {
        unlockedLevels = PlayerPrefs.GetInt(GameEnums.levelsCompleted, 1);
    }

    public void SelectLevel(int level)
    {
        if (level >= unlockedLevels)
        {
            Debug.Log("Level " + (level + 1) + " is locked");
            return;
        }
        currentLevel = level;
        UIHandlerBase.Instance.ShowPage(GameEnums.Pages.Vehicles);
    }
}
