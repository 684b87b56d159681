/*
 * Drives the game through Run with the console's own typed commands and checks the returned screen
 * line, the saved file or the static values the scripts keep. The constructor resets those statics
 * and the store and ad results before it builds the Game, because the Game's first frame already
 * runs the menu's Start.
 */
using System;
using System.IO;
using CompleteProject;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state: the tests stand in one class, so they run one at a time, each on a new game and save folder.
public class GameTests
{
    readonly Game game;

    public GameTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        GameData.coins = 0;
        GameData.level = 0;
        Time.timeScale = 1f;
        UnityPurchasing.paid = false;
        Advertisement.result = ShowResult.Finished;
        game = new Game();
    }

    /// <summary>
    /// Loads the level and types its code one digit at a time from Game.codes, so level 1 types 1 2
    /// 3 4. It answers with the screen after the last key.
    /// </summary>
    string Solve(int level)
    {
        game.Run("level " + level);
        string screen = null;
        foreach (int digit in Game.codes[level - 1])
        {
            screen = game.Run("key " + digit);
        }
        return screen;
    }

    [Fact]
    public void KeypadMasksKeysRefusesAWrongCodeAndFinishesTheLevel()
    {
        game.Run("level 1");
        game.Run("key 1");
        Assert.Contains("keypad * * - -", game.Run("key 2"));
        game.Run("key 9");
        Assert.Contains("wrong", game.Run("key 9"));
        // The keypad reads all dashes again only after one more frame.
        game.Frame();
        Assert.Contains("keypad - - - -", game.Screen());

        string screen = Solve(1);
        Assert.Contains("level complete", screen);
        Assert.Contains("solved background", screen);
        Assert.DoesNotContain("keypad", screen);
        // Solving Level1, build index 3, sets the level to 4. The lines below show that a higher
        // stored level is not lowered.
        Assert.Equal(4, GameData.level);

        GameData.level = 5;
        Solve(1);
        Assert.Equal(5, GameData.level);
    }

    [Fact]
    public void CoinCounterShowsTheCoins()
    {
        GameData.coins = 77;
        game.Frame();
        // The space after 77 keeps a count such as 770 from passing.
        Assert.Contains("coins 77 ", game.Screen());
    }

    [Fact]
    public void TipsAreBoughtOnlyWithEnoughCoins()
    {
        GameData.coins = 50;
        Assert.Contains("tip1", game.Run("tip 40"));
        // 50 − 40 leaves 10, too few for the 80-coin tip, so the count stays at 10.
        Assert.Equal(10, GameData.coins);
        Assert.Contains("not enough coins", game.Run("tip 80"));
        Assert.Equal(10, GameData.coins);
    }

    [Fact]
    public void WatchingAnAdGivesSixtyCoinsOnlyWhenWatchedToTheEnd()
    {
        game.Run("ad");
        Assert.Equal(60, GameData.coins);

        Advertisement.result = ShowResult.Skipped;
        game.Run("ad");
        Assert.Equal(60, GameData.coins);
    }

    [Fact]
    public void StoreGivesCoinsOnlyWhenPaidAndRefusesUnknownProducts()
    {
        game.Run("buy 1000");
        Assert.Equal(0, GameData.coins);

        UnityPurchasing.paid = true;
        game.Run("buy 1000");
        Assert.Equal(1000, GameData.coins);
        // The count is zeroed first, so the 1000 can only come from the saved file.
        GameData.coins = 0;
        Assert.Equal(1000, PersistData.LoadData().coins);

        new Purchaser().BuyNonConsumable();
        Assert.Equal(1000, GameData.coins);
    }

    [Fact]
    public void ProgressIsLoadedAtTheStartAndABrokenFileChangesNothing()
    {
        GameData.coins = 30;
        GameData.level = 4;
        PersistData.SaveGame();
        GameData.coins = 0;
        GameData.level = 0;
        // A new Game loads MainMenu, the only scene given the data object, and its first frame
        // reads the save.
        new Game();
        Assert.Equal(30, GameData.coins);
        Assert.Equal(4, GameData.level);

        File.WriteAllText(Application.persistentDataPath + "/persist", "not json");
        Assert.Null(PersistData.LoadData());
        Assert.Equal(30, GameData.coins);
    }

    [Fact]
    public void LevelButtonsOpenTheirScenes()
    {
        game.Run("latest");
        // At level 0, latest opens build index 3. Level n opens index n + 2, so level 3 is index
        // 5, and next from there reaches NoMoreLevels. A stored level of 4 opens Level2.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        game.Run("level 3");
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.StartsWith("NoMoreLevels", game.Run("next"));
        GameData.level = 4;
        Assert.StartsWith("Level2", game.Run("latest"));
    }

    [Fact]
    public void PauseStopsTimeAndSavesUntilResumedOrLeft()
    {
        game.Run("level 1");
        Assert.Contains("pause panel", game.Run("pause"));
        // With timeScale 0 the Frame step is 0, so no body moves while paused.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(File.Exists(Application.persistentDataPath + "/persist"));
        Assert.DoesNotContain("pause panel", game.Run("resume"));
        Assert.Equal(1f, Time.timeScale);

        game.Run("pause");
        Assert.StartsWith("LevelSelect", game.Run("levels"));
        Assert.Equal(1f, Time.timeScale);

        game.Run("level 1");
        game.Run("pause");
        string screen = game.Run("menu");
        Assert.StartsWith("MainMenu", screen);
        Assert.DoesNotContain("keypad", screen);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PasswordPanelShowsAndHides()
    {
        Assert.Contains("password panel", game.Run("password show"));
        Assert.DoesNotContain("password panel", game.Run("password hide"));
    }

    [Fact]
    public void PlayerWalksToATouchAndFacesTheWayItWalks()
    {
        game.Run("level 1");
        game.Run("touch 3 0");
        Movement player = game.Find<Movement>();
        // Run keeps stepping frames while the player walks, and a screen point equals a world
        // point with this camera. So the player has reached x 3 by the time Run returns.
        Assert.InRange(player.transform.position.x, 2.9f, 3.1f);
        Assert.False(player.animator.GetBool("isMoving"));
        Assert.Contains("facing left", game.Run("touch -2 0"));
        Assert.InRange(player.transform.position.x, -2.1f, -1.9f);
    }
}
