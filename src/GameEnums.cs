using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;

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
