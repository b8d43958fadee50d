using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine is one world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The start of every test: the program begun anew, on the example's scenes.</summary>
public static class Kit
{
    /// <summary>What the game logged since the last Fresh.</summary>
    public static readonly List<string> Log = new List<string>();

    static Kit()
    {
        Screen.SetResolution(1080, 1920, true);
        Scenes.Register();
        Engine.Log = Log.Add;
    }

    /// <summary>An empty engine and the game's singletons forgotten, on a new save folder or on the given one.</summary>
    public static string Fresh(string folder = null)
    {
        Engine.Reset();
        Log.Clear();
        folder = folder ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder + Path.DirectorySeparatorChar;
        foreach (Type t in new[] { typeof(LevelData), typeof(StrengthSystem), typeof(TipData) })
            t.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return folder;
    }

    /// <summary>MenuScene, as the program starts, then GameScene on the level, as the picker opens it.</summary>
    public static GameConrtoller Game(int level)
    {
        Engine.LoadScene("MenuScene");
        Engine.Frame();
        LevelData.Instance.currentlevel = level;
        Engine.LoadScene("GameScene");
        Engine.Frame();
        return GameConrtoller.Instance;
    }

    /// <summary>
    /// Plays a level built as a prefab would be (tagged "Level", with its "Stop" button): the
    /// game screen loads it through GameConrtoller, as it loads every level.
    /// </summary>
    public static GameConrtoller Play(Action<Transform> build)
    {
        Engine.RegisterPrefab("Levels/Level9", () =>
        {
            GameObject root = Ui.Make("TestLevel", null, 0, 0, 1080, 1920);
            root.tag = "Level";
            Ui.Button("Stop", root.transform, 400, 850);
            build(root.transform);
            return root;
        });
        return Game(9);
    }

    /// <summary>The win tip shows at once when GameConrtoller takes a win.</summary>
    public static bool Won => GameObject.Find("rightTip(Clone)") != null;

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static Vector2 At(string name) => Find(name).transform.position;
}
