/*
 * Drives the level scene through the shared base class and checks its timed behaviour against the
 * game clock. Each test either starts a run with the help already seen or loads the scene cold. It
 * then advances time with typed wait commands and asserts which named objects are active, where
 * they sit and what the static game state reads. Elapsed times add up across a test, so each
 * assertion depends on every wait before it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Found by name on each access, so it reads whichever MobileControls canvas is active at that
    /// moment.
    /// </summary>
    static Canvas Controls => Get<Canvas>("MobileControls");

    [Fact]
    public void OnlyTheCurrentLevelIsActiveAndTheFinishEffectsHide()
    {
        // Level index 1 leaves only Level2 active, so the shown level name is the index plus one.
        StartLevel(1);
        Assert.Null(Find("Level1"));
        Assert.NotNull(Find("Level2"));
        Assert.Null(Find("Level3"));
        Assert.Null(Find("FinishEffects"));

        // The tester stays inactive while its fields are filled in, because Unity runs a
        // component's start-up code only once its object is active.
        var tester = Scenes.Make("Tester");
        tester.SetActive(false);
        Scenes.Make("FinishEffects");
        Scenes.Add<LevelHandler>(tester, "allLevels", new[] { Scenes.Make("First"), Scenes.Make("Second") }, "isTesting", true, "testingLevel", 2);
        tester.SetActive(true);
        // With isTesting set and testingLevel 2, currentLevel still reads 1, and only the second
        // of the two supplied levels stays active.
        Assert.Equal(1, LevelSelectionHandler.currentLevel);
        Assert.Null(Find("First"));
        Assert.NotNull(Find("Second"));
    }

    [Fact]
    public void AFirstRunShowsEachHelpInTurnThenBeginsTheGame()
    {
        // No helpShowed flag is set here, so the scene opens in its first-run help sequence.
        Load("All Levels");
        Assert.NotNull(Find("HelpPanel"));
        Assert.Null(Find("Chopper"));
        // The title starts about 595 units up and reaches 0 within two seconds.
        Assert.InRange(Find("Title").transform.localPosition.y, 590, 600);
        Run("wait 2");
        Assert.Equal(0, Find("Title").transform.localPosition.y);
        Assert.NotNull(Find("Help1"));
        Assert.Null(Find("Help2"));
        Run("wait 2");
        Assert.Null(Find("Help1"));
        Assert.NotNull(Find("Help2"));
        // Help2 holds for four seconds. The panel then closes, the flag is saved, and the truck
        // and chopper appear.
        Run("wait 4");
        Assert.Null(Find("HelpPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.helpShowed));
        Assert.NotNull(GameManager.Instance._mainCar);
        Assert.NotNull(Find("Chopper"));
    }

    [Fact]
    public void TheTruckHangsUnderTheChopperThenDropsFreeAndTheCameraFollows()
    {
        // Vehicle index 2 spawns as the clone named DEVIL.
        UpgradeHandler.selectedBike = 2;
        var truck = StartLevel();
        var cam = Find("MainCamera").transform;
        var body = truck.GetComponent<Rigidbody2D>();
        Assert.Null(Find("HelpPanel"));
        Assert.Equal("DEVIL(Clone)", truck.name);
        Assert.Same(truck.transform, CamFollow2D.instance.target);
        Near(new Vector3(0, 6, 0), truck.transform.position);
        Assert.Equal(0, truck.transform.eulerAngles.z);
        // While hanging, the truck is a static body at (0, 6, 0) and the camera sits on the intro
        // point.
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Near(Find("IntroCamPoint").transform.position, cam.position);
        Assert.Equal(200, truck.GetComponentInChildren<ParticleSystem>().emissionRate);

        // After four seconds the smoke stops but the truck still hangs. It is released, unparented
        // and made dynamic within the next second.
        Run("wait 4");
        Assert.Equal(0, truck.GetComponentInChildren<ParticleSystem>().emissionRate);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Run("wait 1");
        Assert.Null(truck.transform.parent);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Run("wait 0.5");
        // Half a second after release the camera is mid-move, checked only to within one unit.
        Near(new Vector3(-7.5f, 7.5f, -19), cam.position, 1);
        Assert.InRange(Find("Chopper").transform.position.x, 55, 70);
        Run("wait 0.6");
        Assert.True(CamFollow2D.instance.enabled);
        // By 6.1 seconds the follow camera is on and trails 3 up and 15 back. The other test
        // classes wait this long before pushing the truck.
        Near(truck.transform.position + new Vector3(0, 3, -15), cam.position);
        Run("wait 3");
        Assert.Null(Find("Chopper"));
    }

    [Fact]
    public void TheScoreCountsDownTwiceASecondButNotWhilePaused()
    {
        StartLevel();
        // After 59.98 seconds the score reads 380. Ten paused seconds leave it there, so the
        // countdown stops while paused.
        Run("wait 59.98");
        Assert.Equal(380, GameManager.Score);
        Run("UI PauseGame", "wait 10");
        Assert.Equal(380, GameManager.Score);
    }

    [Fact]
    public void PauseStopsTheTruckAndHidesTheControlsUntilResume()
    {
        var truck = StartLevel();
        // The pause comes in the same step as the push, before any time passes. The truck is
        // therefore still at x 0 when its body stops simulating.
        Run("wait 6.1", $"push {truck.name} 10 0", "UI PauseGame", "wait 1");
        Assert.True(GameManager.isPause);
        Assert.NotNull(Find("Pause"));
        Assert.False(truck.GetComponent<Rigidbody2D>().simulated);
        Assert.False(Controls.enabled);
        Assert.Equal(0, truck.transform.position.x);

        Run("UI ResumeGame", "wait 1");
        Assert.False(GameManager.isPause);
        Assert.NotNull(Find("Game"));
        Assert.True(Controls.enabled);
        // One second after resuming, the truck has moved 10 units, so the pushed velocity of 10
        // survives the pause.
        Assert.Equal(10, truck.transform.position.x, 3);
    }

    [Fact]
    public void ExitShowsRetryAndContinueRespawnsUprightAtTheSafePosition()
    {
        var truck = StartLevel();
        Run("wait 6.1", $"push {truck.name} 10 0", "wait 1");
        // The truck is tilted 120 degrees so the respawn's upright reset can be seen.
        truck.transform.eulerAngles = new Vector3(0, 0, 120);
        Run("UI ExitGame");
        Assert.True(GameManager.isPause);
        Assert.False(Controls.enabled);
        Run("wait 0.05");
        Assert.NotNull(Find("Retry"));

        // The command uses the spelling Contiue as it stands. The old truck is destroyed, which
        // Unity's overloaded bool reports as false, and a new one spawns at (0, 2, 0) with no
        // tilt.
        Run("GameManager Contiue", "wait 0.05");
        var respawned = GameManager.Instance._mainCar;
        Assert.False(truck);
        Assert.True(respawned);
        Near(new Vector3(0, 2, 0), respawned.transform.position);
        Assert.Equal(0, respawned.transform.eulerAngles.z);
        Assert.NotNull(Find("Game"));
        Assert.False(GameManager.isPause);
        Assert.True(Controls.enabled);
    }

    [Fact]
    public void LevelCompleteShowsTheScoreOfThatMomentAfterThreeSeconds()
    {
        StartLevel();
        Run("wait 10", "GameManager LevelComplete");
        // The score is captured at the moment of completion, since the panel must show this value
        // rather than a later one.
        string score = GameManager.Score.ToString();
        Assert.True(GameManager.isPause);
        Assert.False(CamFollow2D.instance.follow);
        Assert.False(Controls.enabled);
        Run("wait 0.95");
        Assert.Null(Find("FinishEffects"));
        // The finish effects appear between 0.95 and 1.95 seconds. The Complete panel appears
        // between 1.95 and 3.05 seconds.
        Run("wait 1");
        Assert.NotNull(Find("FinishEffects"));
        Assert.Null(Find("Complete"));
        Run("wait 1.1");
        Assert.NotNull(Find("Complete"));
        Assert.Equal(score, Get<Text>("Score").text);
    }

    [Fact]
    public void FinishingTheHighestLevelUnlocksTheNextButAReplayDoesNot()
    {
        Load("Menu");
        // This is the first run, so level 0 is the highest open level, and finishing it raises
        // levelsCompleted to 2.
        Run("Menu StartGame", "wait 1.05", "Levels SelectLevel 0", "Vehicles PlayGame", "wait 0.05", "UI NextLevel", "wait 0.05");
        Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.levelsCompleted));
        Assert.NotNull(Find("Levels"));

        // Replaying level 0 leaves the count at 2, but level index 1 is now open and loads Level2.
        Run("Levels SelectLevel 0", "Vehicles PlayGame", "wait 0.05", "UI NextLevel", "wait 0.05");
        Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.levelsCompleted));
        Run("Levels SelectLevel 1", "Vehicles PlayGame", "wait 0.05");
        Assert.NotNull(Find("Level2"));
        Assert.Null(Find("Level1"));
    }

    [Fact]
    public void TheSavePointSlidesDownFromAboveThenHides()
    {
        StartLevel();
        Assert.Null(Find("SavePoint"));
        Run("UI SavePointPresentation");
        // The save point starts at y 200, is at 125 after one second, and is gone by 2.05 seconds.
        Assert.Equal(200, Find("SavePoint").transform.localPosition.y);
        Run("wait 1");
        Assert.Equal(125, Find("SavePoint").transform.localPosition.y, 0);
        Run("wait 1.05");
        Assert.Null(Find("SavePoint"));
    }

    [Fact]
    public void AStuntEffectAppearsUnderItsPointForThreeSeconds()
    {
        StartLevel();
        Run("GameManager StuntEffect");
        var effect = Find("Celebration(Clone)");
        // The celebration is parented under its point and is destroyed between 2.9 and 3.05
        // seconds.
        Assert.Same(Find("CelebrationPoint").transform, effect.transform.parent);
        Run("wait 2.9");
        Assert.True(effect);
        Run("wait 0.15");
        Assert.False(effect);
    }
}
