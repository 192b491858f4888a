/*
 * Checks the game's rules at unit level: how Crossword.AddWord places and crosses words, how packs
 * are cut from a language table, where best times are written, which SQLite and DataTable misuses
 * throw, and how localization switching and fallback behave. AddWord returns 1 when a word is
 * placed and -1 when it is not.
 */
using System;
using System.IO;
using System.Linq;
using SmartLocalization;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void AddWordCrossesOnlyOnTheSameLetterAndWritesNothingWhereItCannotFit()
    {
        Crossword board = new Crossword(3, 3);
        // On this 3 × 3 board the corners are Q and the middle row is XAY. The only open line is
        // the middle column, and CAT can cross it there only through the shared A. Read row by
        // row, the board becomes QCQ XAY QTQ.
        foreach (int[] cell in new[] { new[] { 0, 0 }, new[] { 0, 2 }, new[] { 2, 0 }, new[] { 2, 2 } }) board[cell[0], cell[1]] = 'Q';
        board[1, 0] = 'X';
        board[1, 1] = 'A';
        board[1, 2] = 'Y';

        Assert.Equal(1, board.AddWord("CAT"));
        Assert.Equal("QCQXAYQTQ", string.Concat(board.GetBoard.Cast<char>()));
        // DOG has no free line and would clash with the A, so AddWord writes nothing and the board
        // stays exactly as before.
        Assert.Equal(-1, board.AddWord("DOG"));
        Assert.Equal("QCQXAYQTQ", string.Concat(board.GetBoard.Cast<char>()));
    }

    [Fact]
    public void WordsRunBackwardsOnlyWithRightToLeftSet()
    {
        Crossword board = new Crossword(1, 3);
        board[0, 2] = 'C';
        // Written forwards, CAT would put T where the C already is. With inRTL set the word is
        // written reversed as TAC, which matches that C.
        Assert.Equal(-1, board.AddWord("CAT"));
        board.inRTL = true;
        Assert.Equal(1, board.AddWord("CAT"));
        Assert.Equal("TAC", new string(board.GetBoard.Cast<char>().ToArray()));
    }

    [Fact]
    public void PacksAreTenthsOfTheDeviceLanguageTable()
    {
        UnlockSettings.lang = "French";
        string[] table = new SqliteDatabase("WordsDatabase.sqlite").ExecuteQuery("SELECT * FROM FrenchTable").Rows.Select(r => r["FIELD1"].ToString()).ToArray();
        // The 200 rows split into ten packs of 20. Pack1 is rows 0 to 19 and Pack10 is rows 180 to
        // 199.
        Assert.Equal(200, table.Length);
        Assert.Equal(table.Take(20), new SqliteManager().getWordsOfPack("Pack1"));
        Assert.Equal(table.Skip(180), new SqliteManager().getWordsOfPack("Pack10"));
    }

    [Fact]
    public void BestTimesGoToThePlayersCopyWhileTheShippedFileStays()
    {
        string shipped = Path.Combine(Application.streamingAssetsPath, "WordsDatabase.sqlite");
        // The shipped file's bytes are compared before and after the writes, and the saved value
        // must be found in the copy under persistentDataPath. A pack that was never saved reads
        // "0", and Pack4 staying "0" shows the write touched only Pack3.
        byte[] before = File.ReadAllBytes(shipped);
        Assert.Equal("0", new SqliteManager().getBestTime("Pack3"));

        new SqliteManager().SetBestTime("Pack3", "42");
        Assert.Equal("42", new SqliteManager().getBestTime("Pack3"));
        Assert.Equal("0", new SqliteManager().getBestTime("Pack4"));
        Assert.Equal(before, File.ReadAllBytes(shipped));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "WordsDatabase.sqlite")));
    }

    [Fact]
    public void BadSqlAMissingFileAndAShortRowThrow()
    {
        Assert.Throws<SqliteException>(() => new SqliteDatabase("WordsDatabase.sqlite").ExecuteQuery("SELECT * FROM NoSuchTable"));
        Assert.Throws<SqliteException>(() => new SqliteDatabase("Missing.sqlite").ExecuteNonQuery("DELETE FROM BestTimeTable"));
        DataTable table = new DataTable();
        table.Columns.Add("PackName");
        // A row with more values than the table has columns throws IndexOutOfRangeException.
        Assert.Throws<IndexOutOfRangeException>(() => table.AddRow(new object[] { "Pack1", "12" }));
    }

    [Fact]
    public void SampleSwitchesToSwedishAndBackWithTheLabelFollowing()
    {
        Open(2);
        // GUILayout.Shown records the labels drawn, in order: two greetings followed by the two
        // language buttons.
        Assert.Equal(new[] { "Hello", "Welcome", "[Swedish]", "[English]" }, GUILayout.Shown);
        Assert.Equal("Hello", TextOf("Greeting"));

        Do("tap Swedish", "wait 0.1");
        Assert.Equal(new[] { "Hej", "Välkommen" }, GUILayout.Shown.Take(2));
        Assert.Equal("Hej", TextOf("Greeting"));
        Do("tap English", "wait 0.1");
        Assert.Equal("Hello", GUILayout.Shown[0]);
        Assert.Equal("Hello", TextOf("Greeting"));
    }

    [Fact]
    public void ALanguageWithoutAFileKeepsTheCurrentOne()
    {
        Open(0, "it");
        // Starting in Italian still shows the English text, so a language without its own file
        // falls back.
        Assert.Equal("Quick play", TextOf("QuickPlay"));

        LanguageManager.Instance.ChangeLanguage("de");
        LanguageManager.Instance.ChangeLanguage("it");
        // Changing to a language without a file leaves the previous language active, so German
        // text remains.
        Assert.Equal("Wortpaket", LanguageManager.Instance.GetTextValue("wordsPack"));
    }
}
