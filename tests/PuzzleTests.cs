/*
 * Drives the word-search game through scripted taps, drags and waits, then checks the board,
 * labels, sounds, timer and stored best times. OpenPack opens scene 0 in a given language and taps
 * a pack button. ListedWords reads the target words from the objects tagged "Correct". Several
 * tests store a best time through SqliteManager before opening a pack, so the value on screen or
 * the value saved after a solve is known in advance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : GameTest
{
    void OpenPack(string pack, string language = "en")
    {
        Open(0, language);
        Do("tap List/" + pack, "wait 0.1");
    }

    static string[] ListedWords()
    {
        // The words come back in whatever order FindGameObjectsWithTag returns them, so tests
        // index them only when any listed word will do.
        return GameObject.FindGameObjectsWithTag("Correct").Select(w => w.GetComponentInChildren<Text>().text).ToArray();
    }

    [Fact]
    public void BoardHoldsTenWordsOfThePackInTheDeviceLanguage()
    {
        OpenPack("Pack1", "de");
        // Pack1 is taken as the first 20 rows of the German table, and the board must draw its ten
        // distinct words from those rows.
        string[] pack = new SqliteDatabase("WordsDatabase.sqlite").ExecuteQuery("SELECT * FROM GermanTable")
            .Rows.Take(20).Select(r => r["FIELD1"].ToString()).ToArray();

        string[] listed = ListedWords();
        Assert.Equal(10, listed.Distinct().Count());
        Assert.All(listed, w => Assert.Contains(w, pack));
        Assert.All(listed, w => Assert.NotNull(Locate(w)));
        // The grid is addressed 1 to 11 in both directions, and every cell must be filled. The
        // char range check compares code points, so an accented letter would fail it.
        for (int r = 1; r <= 11; r++)
            for (int c = 1; c <= 11; c++) Assert.InRange(Cell(r, c), 'A', 'Z');
        Assert.Equal("Bestzeit", TextOf("BestTimeText"));
        Assert.Equal("Gefundene Wörter", TextOf("WordsFoundText"));
        Assert.Equal("0 / 10", TextOf("WordsFound"));
        Assert.Equal("00:00", TextOf("BestTime"));
    }

    [Fact]
    public void BoardLaysOneWordOnADownRightDiagonalThatCanBeFound()
    {
        OpenPack("Pack1");
        // Checking r + length <= 12 keeps the last letter, at r + length - 1, inside row 11. For
        // example, a five-letter word can start no lower than row 7.
        Assert.Contains(ListedWords(), w => Enumerable.Range(1, 11).Any(r => Enumerable.Range(1, 11).Any(c =>
            r + w.Length <= 12 && c + w.Length <= 12 && Enumerable.Range(0, w.Length).All(i => Cell(r + i, c + i) == w[i]))));
        Solve();
        Assert.NotNull(Find("WinCanvas"));
    }

    [Fact]
    public void DraggingAListedWordFindsItOnce()
    {
        OpenPack("Pack2");
        string word = ListedWords()[0];
        Do("drag " + Locate(word));
        Assert.Equal(word, TextOf("Header"));
        Assert.Equal("1 / 10", TextOf("WordsFound"));
        Assert.Contains("sound: Right", Output.ToString());
        GameObject listed = GameObject.FindGameObjectsWithTag("Correct").First(w => w.GetComponentInChildren<Text>().text == word);
        // A found word's list entry turns this green at alpha 0.6.
        Assert.Equal(new Color(0f, 0.6f, 0.3f, 0.6f), listed.GetComponent<Image>().color);

        // Dragging an already found word again plays the Wrong sound, and the count stays at 1.
        Do("drag " + Locate(word));
        Assert.Equal("1 / 10", TextOf("WordsFound"));
        Assert.Contains("sound: Wrong", Output.ToString());
    }

    [Fact]
    public void SelectionReadsInEachDirectionFromTheFirstCell()
    {
        OpenPack("Pack2");
        for (int dr = -1; dr <= 1; dr++)
            for (int dc = -1; dc <= 1; dc++)
            {
                if (dr == 0 && dc == 0) continue;
                // Each drag runs three steps from the centre cell in one of the eight directions;
                // for example, dr = -1 and dc = 1 ends at 3/9. The header must read the four cells
                // in order from the starting cell.
                Do("drag 6/6 " + (6 + 3 * dr) + "/" + (6 + 3 * dc));
                string expected = string.Concat(Enumerable.Range(0, 4).Select(i => Cell(6 + dr * i, 6 + dc * i)));
                Assert.Equal(expected, TextOf("Header"));
            }
    }

    [Fact]
    public void SolvingSavesABetterTimeAndShowsTheWinScreen()
    {
        // A stored time of 3600 seconds guarantees that the quick solve beats it and is saved.
        new SqliteManager().SetBestTime("Pack1", "3600");
        OpenPack("Pack1");
        Solve();

        Assert.NotNull(Find("WinCanvas"));
        Assert.Null(Find("GameCanvas"));
        Assert.Equal("Your Time " + WinScript.thisTime, TextOf("YourTime"));
        string best = new SqliteManager().getBestTime("Pack1");
        // Best times are stored as whole seconds. The win screen shows them as 00: plus the
        // seconds padded to two digits, so "7" would show as 00:07.
        Assert.InRange(int.Parse(best), 1, 59);
        Assert.Equal("Best Time 00:" + best.PadLeft(2, '0'), TextOf("WinBestTime"));
        Assert.Contains("sound: Tada", Output.ToString());

        // With the best time lowered to 1 second, the second solve is slower and must leave the
        // stored value unchanged.
        new SqliteManager().SetBestTime("Pack1", "1");
        Do("tap WinCanvas/Restart", "wait 0.1");
        Assert.Null(Find("WinCanvas"));
        Solve();
        Assert.Equal("1", new SqliteManager().getBestTime("Pack1"));

        Do("tap WinCanvas/Lobby");
        Assert.NotNull(Find("WelcomeCanvas"));
    }

    [Fact]
    public void TimerCountsPlayTimeAsMinutesAndSecondsAndStopsWhilePaused()
    {
        OpenPack("Pack1");
        // Waiting 64.8 seconds shows 01:04, so fractions of a second are dropped. The 30 seconds
        // spent paused are not counted, and 64.8 + 536 = 600.8 shows 10:00.
        Do("wait 64.8");
        Assert.Equal("01:04", TextOf("Timer"));
        Do("tap Pause", "wait 30", "tap Resume");
        Assert.Equal("01:04", TextOf("Timer"));
        Do("wait 536");
        Assert.Equal("10:00", TextOf("Timer"));
    }

    [Fact]
    public void PauseMenuResumesRestartsOpensSettingsAndGoesToTheLobby()
    {
        OpenPack("Pack1", "fr");
        Do("tap Pause");
        // Pausing sets the time scale to 0 at once, before any wait.
        Assert.Equal(0, Time.timeScale);
        Do("wait 0.1");
        Assert.Equal("Jeu en pause", TextOf("GamePaused"));
        Assert.Equal("Reprendre", TextOf("Resume"));
        Assert.Equal("Accueil", TextOf("Lobby"));

        // Back from the pause menu returns to the game and restores a time scale of 1.
        Do("back");
        Assert.NotNull(Find("GameCanvas"));
        Assert.Equal(1, Time.timeScale);
        Do("back", "tap PauseMenuCanvas/Settings", "wait 0.1");
        Assert.Equal("Réglages", TextOf("SettingsText"));
        Do("tap Close");
        Assert.NotNull(Find("PauseMenuCanvas"));

        Do("tap PauseMenuCanvas/Restart", "wait 0.1");
        Assert.NotNull(Find("GameCanvas"));
        Assert.Null(Find("PauseMenuCanvas"));
        Do("tap Pause", "tap Lobby", "wait 0.1");
        Assert.NotNull(Find("WelcomeCanvas"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BestTimesShowAsMinutesAndSeconds()
    {
        // 754 seconds is 12 × 60 + 34, shown as 12:34. Later, 155 is 2 × 60 + 35, shown as 02:35.
        new SqliteManager().SetBestTime("Pack2", "754");
        OpenPack("Pack2");
        Assert.Equal("12:34", TextOf("BestTime"));

        new SqliteManager().SetBestTime("Pack2", "155");
        // Activating the win canvas directly, without a solve, is enough to make it show the
        // stored best time.
        Script<TouchController>().WinCanvas.SetActive(true);
        Do("wait 0.1");
        Assert.Equal("Best Time 02:35", TextOf("WinBestTime"));
    }
}
