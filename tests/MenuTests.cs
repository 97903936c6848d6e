/*
 * Drives the main menu through the Play helper: starting levels, the lock on level 2, the blinking
 * locked texture, sound settings, the Escape quit dialog, outside links, the social buttons and
 * the cap on stored stock. Buttons are found by their drawn text or style name. The checks read
 * the drawn screen, PlayerPrefs, the prefs file, engine state and the printed output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayLevelOneAndItsPlayButtonLoadLevelOne()
    {
        using Play play = new Play();
        play.StartLevel(1);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.NotNull(play.Find("Birds: 0/0"));
        // The menu's banner goes with the menu.
        Assert.Contains("Ads: banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX destroyed", play.Out.ToString());
    }

    [Fact]
    public void LevelTwoIsLockedUntilLevelOneIsCleared()
    {
        using (Play play = new Play("int LevelStatus 0"))
        {
            play.Click("style 1");
            play.Run("frames 60");
            // StartLevel opens level n with the button "style 21 + n", so style 23 is level 2's
            // button. With LevelStatus 0 it shows "locked", and no style 27 button appears.
            play.Click("style 23");
            play.Run("frames 30");
            Assert.NotNull(play.Find("locked"));
            Assert.Null(play.Find("style 27"));
        }
        using (Play play = new Play("int LevelStatus 1"))
        {
            // With LevelStatus 1 the same path loads the level.
            play.StartLevel(2);
            Assert.Equal("Level2", Application.loadedLevelName);
        }
    }

    [Fact]
    public void LockedTextureBlinksShownForTwoThirdsOfASecondAndHiddenForAThird()
    {
        using Play play = new Play();
        play.Click("style 1");
        play.Run("frames 60");
        // Style 24 is level 3's button by the same sum, and it is locked under the default prefs.
        play.Click("style 24");
        string shown = "";
        for (int i = 0; i < 70; i++)
        {
            play.Run("frames 1");
            shown += play.Find("locked") == null ? "." : "x";
        }
        // The pattern needs 41 to 43 frames with the texture, then 17 to 19 without it, then its
        // return, leaving a frame of slack at each edge.
        Assert.Matches(@"^x{41,43}\.{17,19}x", shown);
    }

    [Fact]
    public void MusicAndSoundOffAreSavedAndKeptInTheLevel()
    {
        using Play play = new Play();
        play.Click("style 8");
        play.Run("frames 60");
        play.Click("style 11");
        play.Click("style 13");
        // The choices are read straight from the prefs file, so they are on disk before any level
        // starts or the program quits.
        string saved = File.ReadAllText(play.file);
        Assert.Contains("string MusicOn False", saved);
        Assert.Contains("string SoundOn False", saved);
        Assert.False(play.Get<AudioSource>("Menu").enabled);
        Assert.Equal(0, AudioListener.volume);

        play.Click("style 21");
        play.Run("frames 60");
        // The saved choices carry into the level: the GameManager's AudioSource starts disabled
        // too.
        play.StartLevel(1);
        Assert.False(play.Get<AudioSource>("GameManager").enabled);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void QuitDialogOpensOnEscapeUnlessSettingsAreOpen()
    {
        using Play play = new Play();
        play.Click("style 8");
        play.Run("frames 30");
        play.Run("key Escape");
        // Escape with the settings open closes the settings instead of opening the dialog. Style
        // 11 and the dialog's style 9 are both absent, and the menu's style 1 button is back.
        Assert.Null(play.Find("style 11"));
        Assert.Null(play.Find("style 9"));
        Assert.NotNull(play.Find("style 1"));

        play.Run("key Escape");
        play.Run("frames 60");
        // Style 10 closes the dialog without quitting, and one frame passes before the check that
        // it is gone.
        play.Click("style 10");
        play.Run("frames 1");
        Assert.Null(play.Find("style 9"));

        play.Run("key Escape");
        play.Run("frames 60");
        // Style 28 only prints the address it opens. Engine.quit is set only when style 9 is
        // clicked.
        play.Click("style 28");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.hunting", play.Out.ToString());
        Assert.False(Engine.quit);
        play.Click("style 9");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MoreAppsAndShareOpenTheirAddresses()
    {
        using Play play = new Play();
        play.Click("style 4");
        play.Click("style 7");
        Assert.Contains("Open URL: https://example.com/more-apps", play.Out.ToString());
        // The expected text ends with a newline, so the whole encoded address must match, not just
        // a prefix of it.
        Assert.Contains("Open URL: http://www.facebook.com/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.hunting" + Environment.NewLine, play.Out.ToString());
    }

    [Fact]
    public void AchievementsAndLeaderboardButtonsSignInAndShowWhatWasReported()
    {
        using Play play = new Play("int OnceInGame 1", "int Kills 1");
        play.Click("achievements");
        // The achievements button signs the local user in first. Nothing has been reported yet, so
        // the UI lists none.
        Assert.True(Social.localUser.authenticated);
        Assert.Contains("Social: achievements UI: none", play.Out.ToString());

        play.StartLevel(1);
        // After 130 frames in the level and a return to the menu by pause and style 6, the
        // leaderboard shows kills 1 and achievement kill1 at 100%.
        play.Run("frames 130");
        play.Click("pause");
        play.Run("frames 60");
        play.Click("style 6");
        play.Run("frames 1");
        play.Click("leaderboard");
        play.Click("achievements");
        Assert.Contains("Social: leaderboard UI: kills 1", play.Out.ToString());
        Assert.Contains("Social: achievements UI: kill1 100%", play.Out.ToString());
    }

    [Fact]
    public void StoredStockOfNinetyNineOrMoreReadsNinetyNine()
    {
        using Play play = new Play("int RocketAmount 120", "int HealthPacks 100");
        // Stored stock is capped when read: 120 rockets and 100 health packs both read as 99.
        Assert.Equal(99, PlayerPrefs.GetInt("RocketAmount"));
        Assert.Equal(99, PlayerPrefs.GetInt("HealthPacks"));

        // The program writes PlayerPrefs when it ends, here by the quit dialog's quit button.
        Console.SetIn(new StringReader("frames 2\nkey Escape\nframes 60\nclick 100 250\n"));
        // Main runs on the same prefs file and reads its commands from the string set as console
        // input. On quit it writes the capped values back to the file.
        Program.Main(new[] { play.file });
        Assert.Contains("Application.Quit", play.Out.ToString());
        Assert.Contains("int RocketAmount 99", File.ReadAllLines(play.file));
        Assert.Contains("int HealthPacks 99", File.ReadAllLines(play.file));
    }
}
