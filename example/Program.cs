// The start: sets the save folder and the screen, registers the scenes, opens MenuScene and plays
// the lines typed on standard input (Commands) until the input ends or the game quits.
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    public const string Usage = "commands: tap NAME | drag NAME DX DY | wait SECONDS | look";
    private const int SettleFrames = 5;

    /// <summary>The first active object named name, or else the first active Button whose child Text reads name.</summary>
    public static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go != null) return go;
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            foreach (Transform child in button.transform)
                if (child.gameObject.activeSelf && child.GetComponent<Text>() is Text text && text.text == name) return button.gameObject;
        return null;
    }

    /// <summary>Presses finger 0 on the object, releases it a frame later, then runs a few frames.</summary>
    public static bool Tap(string name)
    {
        GameObject go = Find(name);
        if (go == null) return Missing(name);
        Vector2 at = go.transform.position;
        Engine.Press(0, at);
        Engine.Frame();
        Engine.Release(0, at);
        Frames(SettleFrames);
        return true;
    }

    /// <summary>Presses finger 0 on the object, moves it by (dx, dy) in ten steps a frame apart, releases it.</summary>
    public static bool Drag(string name, float dx, float dy)
    {
        GameObject go = Find(name);
        if (go == null) return Missing(name);
        Vector2 from = go.transform.position, by = new Vector2(dx, dy);
        Engine.Press(0, from);
        for (int i = 1; i <= 10; i++)
        {
            Engine.Frame();
            Engine.Move(0, from + by * (i / 10f));
        }
        Engine.Frame();
        Engine.Release(0, from + by);
        Frames(SettleFrames);
        return true;
    }

    public static void Wait(float seconds) => Engine.Run(seconds);

    /// <summary>The scene's active objects, indented by depth, each Text with its text.</summary>
    public static string Look()
    {
        var sb = new StringBuilder("[" + SceneManager.GetActiveScene().name + "]\n");
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            int depth = 0;
            for (Transform p = t.parent; p != null; p = p.parent) depth++;
            sb.Append(' ', depth * 2).Append(t.name);
            Text text = t.GetComponent<Text>();
            if (text != null) sb.Append(" \"").Append(text.text).Append('"');
            sb.Append('\n');
        }
        return sb.ToString();
    }

    /// <summary>Runs one typed line; false (after printing the usage) when it is not understood.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        string rest = string.Join(" ", w.Skip(1));
        switch (w[0])
        {
            case "tap" when w.Length > 1:
                return Tap(rest);
            case "drag" when w.Length > 3 && Number(w[^2], out float dx) && Number(w[^1], out float dy):
                return Drag(string.Join(" ", w[1..^2]), dx, dy);
            case "wait" when w.Length == 2 && Number(w[1], out float seconds):
                Wait(seconds);
                return true;
            case "look" when w.Length == 1:
                Console.Write(Look());
                return true;
        }
        Console.WriteLine(Usage);
        return false;
    }

    private static bool Number(string s, out float value) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    private static bool Missing(string name)
    {
        Console.WriteLine("nothing active named " + name);
        return false;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        // MyPlayerfabsToJson appends the key straight to the folder, so it ends with a separator.
        string save = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
        Application.persistentDataPath = save.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(Application.persistentDataPath);
        Screen.SetResolution(1080, 1920, true);
        Scenes.Register();
        Engine.LoadScene("MenuScene");
        Engine.Run(1);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Commands.Run(line);
        }
    }
}
