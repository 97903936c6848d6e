/*
 * Runs whole levels through the Play helper, which boots the program with the given PlayerPrefs
 * lines and clicks drawn buttons by text or style name. The tests check the HUD's text and
 * positions, pausing, and how a level ends and what it stores. Each Play resets the game's statics
 * and writes its own prefs file, so every test starts from a fresh menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void HudShowsBirdsMoneyBestMoneyTimeAndHealthBar()
    {
        using Play play = new Play("int MoneyTotal 42");
        play.StartLevel(1);
        play.Run("frames 60");
        Assert.NotNull(play.Find("Birds: 0/0"));
        // The stored MoneyTotal of 42 shows padded as 0042 at x 468, to the right of the 0000
        // drawn at x 200.
        Assert.Equal(200, play.Find("0000").rect.x);
        Assert.Equal(468, play.Find("0042").rect.x, 1);
        Assert.NotNull(play.Find("00:02:59"));
        // The first drawn item with empty text is taken as the health bar and must be 240 wide.
        Assert.Equal(240, play.Find("").rect.width, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void BestMoneyIsPaddedToFourDigits()
    {
        // Each case gets its own Play, so only the stored MoneyTotal decides the text. For
        // example, 9 gives 0009, 999 gives 0999, and 1000 needs no padding. The x position stays
        // 468 whatever the digits.
        foreach ((int money, string shown) in new[] { (9, "0009"), (10, "0010"), (99, "0099"), (100, "0100"), (999, "0999"), (1000, "1000") })
        {
            using Play play = new Play("int MoneyTotal " + money);
            play.StartLevel(1);
            Assert.Equal(468, play.Find(shown).rect.x, 1);
        }
    }

    [Fact]
    public void PauseStopsTimeAndSavesStockThenResumeRestartAndMenu()
    {
        using Play play = new Play();
        play.StartLevel(1);
        play.Run("frames 60");
        play.Click("pause");
        // One frame lets the paused screen draw before it is looked for.
        play.Run("frames 1");
        Assert.NotNull(play.Find("GAME PAUSED"));
        float paused = Time.time;
        play.Run("frames 60");
        // Sixty more frames leave Time.time exactly where it was.
        Assert.Equal(paused, Time.time);
        // No prefs were given, so these are the starting stock, stored while the game is paused.
        Assert.Equal(10, PlayerPrefs.GetInt("RocketAmount"));
        Assert.Equal(3, PlayerPrefs.GetInt("HealthPacks"));

        play.Click("style 4");
        play.Run("frames 60");
        Assert.Null(play.Find("GAME PAUSED"));
        // After style 4 is clicked the paused text is gone and game time moves again.
        Assert.True(Time.time > paused);

        play.Run("key Escape");
        play.Run("frames 60");
        // The GameManager's GamePlay is taken before style 5 is clicked, so the reload can be
        // shown to build a new one.
        GamePlay before = play.Get<GamePlay>("GameManager");
        play.Click("style 5");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.NotSame(before, play.Get<GamePlay>("GameManager"));
        Assert.Contains("Activity indicator style: Small", play.Out.ToString());

        play.Run("frames 60");
        play.Click("pause");
        play.Run("frames 60");
        play.Click("style 6");
        // Style 6, clicked from the pause screen, loads level 0.
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LevelClearedAfterTheHelicopterIsDownedAndTimeIsUp()
    {
        using Play play = new Play();
        play.StartLevel(1);
        play.Rocket();
        play.Run("frames 10800");
        Assert.NotNull(play.Find("LEVEL CLEARED"));
        GamePlay game = play.Get<GamePlay>("GameManager");
        // Two more frames after clearing leave timeConsumed at 180, the value reached by 10800
        // frames, so the level clock has stopped.
        for (int i = 0; i < 2; i++)
        {
            play.Run("frames 1");
            Assert.Equal(180, game.timeConsumed);
        }
        play.Run("frames 60");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelStatus"));
        Assert.Equal(500, PlayerPrefs.GetInt("MoneyTotal"));
        Assert.Equal(15000, PlayerPrefs.GetFloat("gamebestscore"));
        // The kill count is read straight from the prefs file, so it must already be on disk.
        Assert.Contains("int Kills 0", File.ReadAllText(play.file));

        play.Click("style 10");
        Assert.Equal("Level2", Application.loadedLevelName);

        // Clearing Level1 again keeps a higher cleared level.
        using Play again = new Play("int LevelStatus 2");
        again.StartLevel(1);
        again.Rocket();
        again.Run("frames 10900");
        Assert.NotNull(again.Find("LEVEL CLEARED"));
        // The stored LevelStatus 2 is above the level just cleared and is kept.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelStatus"));
    }

    [Fact]
    public void TimeUpBeforeTheHuntConditionIsGameOver()
    {
        using Play play = new Play("int LevelStatus 2");
        // LevelStatus 2 opens level 3, whose HUD asks for one bird. No bird is shot before time
        // runs out, so the level ends in game over.
        play.StartLevel(3);
        Assert.NotNull(play.Find("Birds: 0/1"));
        play.Rocket();
        play.Run("frames 10800");
        Assert.NotNull(play.Find("TIme Up: Level hunt Incomplete"));
        Assert.NotNull(play.Find("GAME OVER"));
        Assert.Null(play.Find("LEVEL CLEARED"));
    }
}
