/*
 * Exercises the menu scene: the typed-command program, panel timing, level locking, vehicle
 * browsing, purchases and the fade into a level. The constructor loads Menu fresh for each test,
 * after the base class has cleared saved progress, so coins and bought vehicles start empty unless
 * a test writes them first. Several tests reload Menu partway through to prove a change was saved
 * to PlayerPrefs rather than only shown.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    public MenuTests() => Load("Menu");

    /// <summary>
    /// The Levels panel appears one second after StartGame, so 1.05 seconds is enough before
    /// selecting level 0 opens the vehicle panel.
    /// </summary>
    static void OpenVehicles() => Run("Menu StartGame", "wait 1.05", "Levels SelectLevel 0");

    /// <summary>
    /// Reads the three stat bars in a fixed order, so comparisons are position by position.
    /// </summary>
    static float[] Stats() => new[] { "Speed", "Handling", "Suspension" }.Select(n => Get<Image>(n).fillAmount).ToArray();

    [Fact]
    public void TheProgramTakesTypedCommands()
    {
        var stdout = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // After Menu StartGame and 1.1 seconds, Menu is no longer active and Levels is. UI Fly
        // names no handler, and a bare wait prints the command list.
        Console.SetIn(new StringReader("show Menu\nMenu StartGame\nwait 1.1\nshow Menu\nshow Levels\nUI Fly\nwait\n"));
        try
        {
            Program.Main();
        }
        finally
        {
            // Restored in finally so that a throwing Main cannot leave later tests writing into
            // this buffer.
            Console.SetOut(stdout);
        }
        var lines = output.ToString().Split('\n').Select(l => l.Trim()).ToList();
        // Index 0 of the output is not checked. Each checked index matches one command that
        // prints.
        Assert.StartsWith("Menu: active", lines[1]);
        Assert.Equal("No active object named Menu", lines[2]);
        Assert.StartsWith("Levels: active", lines[3]);
        Assert.Equal("SendMessage Fly has no receiver!", lines[4]);
        Assert.StartsWith("Commands:", lines[5]);
    }

    [Fact]
    public void StartGameShowsLevelsAfterOneSecondAndShowMenuReturns()
    {
        Run("Menu StartGame", "wait 0.95");
        Assert.NotNull(Find("Menu"));
        Assert.Null(Find("Levels"));
        Run("wait 0.1");
        Assert.Null(Find("Menu"));
        Assert.NotNull(Find("Levels"));
        // Returning to the menu takes between 0.45 and 0.55 seconds.
        Run("UI ShowMenu", "wait 0.45");
        Assert.Null(Find("Menu"));
        Run("wait 0.1");
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void ALockedLevelIsRefusedAndAnUnlockedOneOpensTheVehicles()
    {
        // Index 1 is reported as Level 2 and is refused on a first run, and the Levels panel stays
        // open.
        Run("Menu StartGame", "wait 1.05", "Levels SelectLevel 1");
        Assert.Contains("Level 2 is locked", log);
        Assert.NotNull(Find("Levels"));
        Run("Levels SelectLevel 0");
        Assert.Equal(0, LevelSelectionHandler.currentLevel);
        Assert.Null(Find("Levels"));
        Assert.NotNull(Find("Vehicles"));
    }

    [Fact]
    public void BrowsingShowsEachVehicleAndStopsAtTheEnds()
    {
        OpenVehicles();
        // RACER is the first vehicle, so Prev changes nothing and stays disabled. RACER is owned,
        // so Play shows.
        Run("Vehicles Prev", "wait 0.8");
        Assert.Equal("RACER", Get<Text>("CarName").text);
        Assert.NotNull(Find("Play"));
        Assert.False(Get<Button>("Prev").interactable);

        Run("Vehicles Next", "wait 0.25");
        // A quarter second into the switch, BOLT is still at y 20. By 0.75 seconds it has settled
        // at 1, and RACER has moved to 20.
        Assert.Equal(20, Find("BOLT").transform.localPosition.y);
        Run("wait 0.5");
        Assert.Equal(1, Find("BOLT").transform.localPosition.y, 3);
        Assert.Equal(20, Find("RACER").transform.localPosition.y, 3);
        Assert.Equal("BOLT", Get<Text>("CarName").text);
        Assert.Equal("5000", Get<Text>("Price").text);
        Assert.Null(Find("Play"));
        Assert.Equal(new[] { 0.6f, 0.6f, 0.3f }, Stats());

        // Five more presses end on BLINK, whose stats are all full and where Next is disabled.
        Run("Vehicles Next", "Vehicles Next", "Vehicles Next", "Vehicles Next", "Vehicles Next", "wait 0.8");
        Assert.Equal("BLINK", Get<Text>("CarName").text);
        Assert.Equal(new[] { 1f, 1f, 1f }, Stats());
        Assert.False(Get<Button>("Next").interactable);
        Assert.Equal(1, Find("BLINK").transform.localPosition.y, 3);
    }

    [Fact]
    public void WithoutCoinsAPurchaseGoesToTheStoreWhichAnswersUnpaid()
    {
        OpenVehicles();
        Run("Vehicles Next", "Vehicles BuyChar", "wait 0.1");
        Assert.Contains("Not enough coins", log);
        // With no coins, the purchase of index 1 goes to the store, which reports it unpaid. Slot
        // 1 of the 20 saved flags stays false.
        Assert.Contains("Purchase 1 not paid", log);
        Assert.NotNull(Find("Buy"));
        Assert.False(PlayerPrefsX.GetBoolArray(GameEnums.charactersBought, false, 20)[1]);
    }

    [Fact]
    public void WithCoinsAPurchaseUnlocksTheVehicleForGood()
    {
        PlayerPrefs.SetInt(StoreManager.coins, 6000);
        OpenVehicles();
        Run("Vehicles Next", "Vehicles BuyChar", "wait 0.1");
        // 6000 coins less BOLT's price of 5000 leaves 1000.
        Assert.Equal(1000, StoreManager.GetCoins());
        Assert.NotNull(Find("Play"));
        Assert.Null(Find("Buy"));

        Load("Menu");
        OpenVehicles();
        Run("Vehicles Next", "wait 0.1");
        Assert.NotNull(Find("Play"));
    }

    [Fact]
    public void UnlockAllSavesEverySlotAndDisablesItsButton()
    {
        OpenVehicles();
        Assert.True(Get<Button>("UnlockAll").interactable);
        UpgradeHandler.UnlockAll();
        // Every one of the 20 saved slots becomes true, and the button stays disabled after a
        // reload.
        Assert.All(PlayerPrefsX.GetBoolArray(GameEnums.charactersBought, false, 20), Assert.True);
        Assert.False(Get<Button>("UnlockAll").interactable);

        Load("Menu");
        OpenVehicles();
        Assert.False(Get<Button>("UnlockAll").interactable);
    }

    [Fact]
    public void PlayFadesInThenLoadsTheLevelWithTheChosenTruck()
    {
        // Setting the help flag skips the first-run help, so the level opens straight into the
        // Game panel.
        PlayerPrefs.SetInt(GameEnums.helpShowed, 1);
        PlayerPrefs.SetInt(StoreManager.coins, 5000);
        OpenVehicles();
        Run("wait 0.95");
        // The black screen is opaque at 0.95 seconds and clear by 2.05 seconds. Closing the panel
        // makes it opaque again within 0.15 seconds.
        Assert.Equal(1, Get<Image>("BlackScreen").color.a);
        Run("wait 1.1");
        Assert.Equal(0, Get<Image>("BlackScreen").color.a);
        Run("Vehicles CloseMe", "wait 0.15");
        Assert.Equal(1, Get<Image>("BlackScreen").color.a);

        // The 5000 coins buy BOLT exactly. The loading canvas shows at once and is gone 0.05
        // seconds later.
        Run("Vehicles Next", "Vehicles BuyChar", "wait 0.05", "Vehicles PlayGame");
        Assert.True(Get<Canvas>("LoadingCanvas").enabled);
        Run("wait 0.05");
        Assert.Null(Find("LoadingCanvas"));
        Assert.NotNull(Find("Game"));
        Assert.Null(Find("Pause"));
        Assert.Equal("BOLT(Clone)", GameManager.Instance._mainCar.name);
    }
}
