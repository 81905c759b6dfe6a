using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a first run, with no saved progress, and drives the scenes that the example
/// builds through its typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> log = new List<string>();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        LevelSelectionHandler.currentLevel = 0;
        UpgradeHandler.selectedBike = 0;
        UIHandlerBase.StartPageIndex = 0;
        SoundManager.ismutemusic = SoundManager.ismutesound = false;
        Scenes.Register();
        Application.logMessageReceived += log.Add;
    }

    public void Dispose() => Application.logMessageReceived -= log.Add;

    protected static void Run(params string[] lines) => Array.ForEach(lines, Program.Run);
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run("wait 0.01");
    }

    /// <summary>
    /// Loads the level scene as a later run would, with the help already shown.
    /// </summary>
    protected static GameObject StartLevel(int level = 0)
    {
        PlayerPrefs.SetInt(GameEnums.helpShowed, 1);
        LevelSelectionHandler.currentLevel = level;
        Load("All Levels");
        return GameManager.Instance._mainCar;
    }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f) =>
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");
}
