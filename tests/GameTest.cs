using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh: static state as at launch, a new player data folder, the
/// example's scenes, and the engine's printing captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>Every static field of the game and the engine, as at launch.</summary>
    static Dictionary<FieldInfo, object> launch;

    protected StringWriter Output = new StringWriter();
    string home = Path.Combine(Path.GetTempPath(), "wordsearch-test-" + Guid.NewGuid());

    protected GameTest()
    {
        if (launch == null)
        {
            launch = typeof(GeneralScript).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
                .Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .ToDictionary(f => f, f => f.GetValue(null));
        }
        foreach (KeyValuePair<FieldInfo, object> field in launch)
        {
            field.Key.SetValue(null, field.Value);
            if (field.Value is IList) ((IList)field.Value).Clear();
        }
        Environment.SetEnvironmentVariable("HOME", home);
        Console.SetOut(Output);
        Scenes.Register();
    }

    public void Dispose()
    {
        if (Directory.Exists(home)) Directory.Delete(home, true);
    }

    protected static void Open(int scene, string language = "en")
    {
        CultureInfo.CurrentUICulture = new CultureInfo(language);
        Player.Open(scene);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Do(line);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Script<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static char Cell(int row, int col)
    {
        return TextOf(row + "/" + col + "/Text")[0];
    }

    /// <summary>Where the word stands in the grid, in any of the eight directions, as "R/C R/C".</summary>
    protected static string Locate(string word)
    {
        for (int r = 1; r <= 11; r++)
            for (int c = 1; c <= 11; c++)
                for (int dr = -1; dr <= 1; dr++)
                    for (int dc = -1; dc <= 1; dc++)
                    {
                        int er = r + dr * (word.Length - 1), ec = c + dc * (word.Length - 1);
                        if ((dr != 0 || dc != 0) && er >= 1 && er <= 11 && ec >= 1 && ec <= 11
                            && Enumerable.Range(0, word.Length).All(i => Cell(r + dr * i, c + dc * i) == word[i]))
                            return r + "/" + c + " " + er + "/" + ec;
                    }
        return null;
    }

    /// <summary>Finds every listed word, then lets the win screen come up.</summary>
    protected static void Solve()
    {
        foreach (string word in ArrangeGrid.PickedWordsList.ToList()) Do("drag " + Locate(word));
        Do("wait 0.6");
    }
}
