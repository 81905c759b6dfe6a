using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// PlayerPrefs keys and the page indexes of UIHandlerBase.
/// </summary>
public static class GameEnums
{
    public const string helpShowed = "helpShowed";
    public const string levelsCompleted = "levelsCompleted";
    public const string charactersBought = "charactersBought";

    /// <summary>
    /// The Menu scene's pages, then the level scene's.
    /// </summary>
    public static class Pages
    {
        public const int Menu = 0, Levels = 1, Vehicles = 2;
        public const int Game = 0, Pause = 1, LevelComplete = 2, Retry = 3;
    }
}

public enum CONTROLS
{
    manual,
    auto,

}


    /// <summary>
    /// PlayGame shows the loading page for Loop and challenge but not for multiplay.
    /// </summary>
    public enum GameMode
{
    Loop, challenge, multiplay, help
}

public enum objectTriggerType
{
    colorSmoke,
}
public enum triggerType
{
    CircleTrigger, normalizeTrigger
}
