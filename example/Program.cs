// The Unity player's part: opens a scene, runs frames at a fixed step, turns each typed line into
// a tap, a drag, the Escape key or passing time, and prints what the screen shows in the frame after it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Player.Open(args.Length > 0 ? int.Parse(args[0]) : 0);
        Print();
        string line;
        while (Player.Running && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Do(line);
            Player.Frame();
            Print();
        }
    }

    /// <summary>One line of input: tap NAME, drag R/C R/C, back or wait S.</summary>
    public static void Do(string line)
    {
        string[] words = line.Trim().Split(' ');
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "tap": Tap(rest); break;
            case "drag": Drag(words[1], words[2]); break;
            case "back": Input.Press(KeyCode.Escape); Player.Frame(); break;
            case "wait": Player.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            default: Console.WriteLine("say: tap NAME | drag R/C R/C | back | wait S"); break;
        }
    }

    /// <summary>Taps the active button of that name or path, else the GUI button with that label.</summary>
    static void Tap(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        if (button != null)
        {
            Player.Frame(button.onClick.Invoke);
            return;
        }
        GUILayout.Tap(name);
        Player.Frame();
    }

    /// <summary>Touches grid cell R/C, moves in a straight line to the other cell, one cell a frame, and lifts the finger.</summary>
    static void Drag(string from, string to)
    {
        int[] a = from.Split('/').Select(int.Parse).ToArray();
        int[] b = to.Split('/').Select(int.Parse).ToArray();
        int steps = Math.Max(Math.Abs(b[0] - a[0]), Math.Abs(b[1] - a[1]));
        TouchController touch = UnityEngine.Object.FindObjectsOfType<TouchController>()[0];
        for (int i = 0; i <= steps; i++)
        {
            int row = a[0] + (steps == 0 ? 0 : (b[0] - a[0]) * i / steps);
            int col = a[1] + (steps == 0 ? 0 : (b[1] - a[1]) * i / steps);
            GameObject cell = GameObject.Find(row + "/" + col);
            Player.Frame(() => touch.UpdateString(cell));
        }
        Input.EndTouch();
        Player.Frame();
    }

    static string Name(Component c)
    {
        return c.transform.parent == null ? c.name : c.transform.parent.name + "/" + c.name;
    }

    /// <summary>The active texts, the buttons, the grid when the puzzle is open, and the GUI.</summary>
    public static void Print()
    {
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            bool cell = text.transform.parent != null && char.IsDigit(text.transform.parent.name[0]);
            if (text.text != "" && !cell) Console.WriteLine("  " + Name(text) + ": " + text.text);
        }
        Console.WriteLine("  buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Button>().Select(Name)));
        if (GameObject.Find("1/1/Text") != null)
        {
            for (int r = 1; r <= 11; r++)
                Console.WriteLine("  " + string.Join(" ", Enumerable.Range(1, 11).Select(c => GameObject.Find(r + "/" + c + "/Text").GetComponent<Text>().text)));
        }
        if (GUILayout.Shown.Count > 0) Console.WriteLine("  gui: " + string.Join(" ", GUILayout.Shown));
    }
}
