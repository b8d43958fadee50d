// Unity's part: the prefabs and assets that the game loads by path through Resources.Load, built
// in code as blank placeholders holding the project's components. A prefab is built outside the
// scene on its first load; Instantiate copies it, remapping the references inside it.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives Engine one builder per path the game passes to Resources.Load; the two sprites are single
/// shared instances, so each level's Stop image and GameConrtoller's stopSprite are one Sprite.
/// </summary>
public static class Prefabs
{
    /// <summary>The pause button's two sprites: the levels' Stop image and GameConrtoller's fields.</summary>
    public static readonly Sprite StopSprite = new Sprite("stop"), ContinueSprite = new Sprite("continue");

    /// <summary>
    /// Only registers; each builder runs on its path's first load, so this must precede any scene
    /// builder that loads these paths.
    /// </summary>
    public static void Register()
    {
        // A ready clip, not a builder; the menu's SignButton and the level picker both load it.
        Engine.RegisterResource("Audios/Touch", new AudioClip("Touch"));

        // Marks shown over the level; they take no touches, so they never hide what lies below.
        Engine.RegisterPrefab("Tips/rightTip", () => Mark("rightTip", "Right"));
        Engine.RegisterPrefab("Tips/LeftTip", () => Mark("LeftTip", "Wrong"));
        Engine.RegisterPrefab("Tips/LightShow", () =>
        {
            // GetShow but no Image on the root, so only the Count label shows, and it takes no
            // touches.
            GameObject go = Ui.Make("LightShow", null, 0, 0, 200, 100, typeof(GetShow));
            Ui.Label("Count", go.transform, 0, 0, 200, 100, "").raycastTarget = false;
            return go;
        });

        Engine.RegisterPrefab("Tips/JudgeTip", () =>
        {
            // The Text and both buttons are assigned inside the builder, so each copy has them
            // filled; Yes sits 200 left, No 200 right.
            GameObject go = Ui.Make("JudgeTip", null, 0, 0, 800, 500, typeof(Image), typeof(JudgeTip));
            var tip = go.GetComponent<JudgeTip>();
            tip.showText = Ui.Label("JudgeText", go.transform, 0, 80, 700, 200, "");
            tip.yesButton = Ui.Button("Yes", go.transform, -200, -150);
            tip.noButton = Ui.Button("No", go.transform, 200, -150);
            return go;
        });
        Engine.RegisterPrefab("Tips/AdvertisementTip", () =>
        {
            // AdvertisementTip's Start subscribes to yesButton and noButton, so both must be set
            // here; AdYes and AdNo differ from JudgeTip's names, so Commands.Find can tell them
            // apart.
            GameObject go = Ui.Make("AdvertisementTip", null, 0, 0, 800, 500, typeof(Image), typeof(AdvertisementTip));
            var tip = go.GetComponent<AdvertisementTip>();
            tip.showText = Ui.Label("AdText", go.transform, 0, 80, 700, 200, "");
            tip.yesButton = Ui.Button("AdYes", go.transform, -200, -150);
            tip.noButton = Ui.Button("AdNo", go.transform, 200, -150);
            return go;
        });

        // An empty string, unlike null, keeps the label from reading the name LevelButton.
        Engine.RegisterPrefab("LevelButton", () => Ui.Button("LevelButton", null, 0, 0, "").gameObject);
        Engine.RegisterPrefab("Lock", () => Ui.Make("Lock", null, 0, 0, 240, 120, typeof(Image)));
        Engine.RegisterPrefab("RedLine", () => Ui.Make("RedLine", null, 0, 0, 1, 10, typeof(Image), typeof(MyLine)));
        Engine.RegisterPrefab("Sign/Tick", () => Ui.Make("Tick", null, 0, 0, 100, 100, typeof(Image)));
        Engine.RegisterPrefab("Sign/Lock", () => Ui.Make("Lock", null, 0, 0, 100, 100, typeof(Image)));

        Engine.RegisterPrefab("Levels/Level1", Keypad);
        Engine.RegisterPrefab("Levels/Level2", Dress);
        Engine.RegisterPrefab("Levels/Level3", Gift);
    }

    /// <summary>
    /// A 200 x 200 root with an Image and a full-size label reading text, both with raycastTarget
    /// off.
    /// </summary>
    private static GameObject Mark(string name, string text)
    {
        GameObject go = Ui.Make(name, null, 0, 0, 200, 200, typeof(Image));
        go.GetComponent<Image>().raycastTarget = false;
        Ui.Label("Mark", go.transform, 0, 0, 200, 200, text).raycastTarget = false;
        return go;
    }

    /// <summary>A full-screen level root tagged "Level" with its "Stop" button and a hint.</summary>
    private static GameObject Level(string name, string hint)
    {
        GameObject level = Ui.Make(name, null, 0, 0, 1080, 1920);
        level.tag = "Level";
        Button stop = Ui.Button("Stop", level.transform, 390, 700);
        stop.GetComponent<Image>().sprite = StopSprite;
        // The lambda looks up GameConrtoller.Instance at click time, not build time, so the level
        // can be built before any GameConrtoller exists.
        stop.onClick.AddPersistentListener(() => GameConrtoller.Instance.StopGame());
        Ui.Label("Hint", level.transform, 0, 560, 1000, 100, hint);
        return level;
    }

    /// <summary>Level 1: type the code 7 on the keypad, then OK.</summary>
    private static GameObject Keypad()
    {
        GameObject level = Level("Level1", "Type the code, then OK");
        Transform t = level.transform;
        var computer = level.AddComponent<Computer>();
        computer.inputText = Ui.Label("Input", t, 0, 380, 600, 120, "");
        var keys = new Button[10];
        // Keys 1 to 9 form a 3 x 3 grid, 260 apart across and 140 down: key 7 gives x = (6 % 3 -
        // 1) * 260 = -260 and y = 200 - 2 * 140 = -80.
        for (int n = 1; n <= 9; n++) keys[n] = Ui.Button("Key" + n, t, ((n - 1) % 3 - 1) * 260, 200 - (n - 1) / 3 * 140, "" + n);
        keys[0] = Ui.Button("Key0", t, 0, -220, "0");
        computer.backButton = Ui.Button("KeyBack", t, -260, -220, "Back");
        computer.deleteButton = Ui.Button("KeyClear", t, 260, -220, "Clear");
        computer.bt_0 = keys[0]; computer.bt_1 = keys[1]; computer.bt_2 = keys[2]; computer.bt_3 = keys[3]; computer.bt_4 = keys[4];
        computer.bt_5 = keys[5]; computer.bt_6 = keys[6]; computer.bt_7 = keys[7]; computer.bt_8 = keys[8]; computer.bt_9 = keys[9];
        // A null label makes the button read OK; it shares the keypad's inputText, so ClickInput
        // compares what the keys typed with rightString.
        var ok = Ui.Button("OK", t, 0, -420, null, typeof(ClickInput)).GetComponent<ClickInput>();
        ok.inputText = computer.inputText;
        ok.rightString = "7";
        return level;
    }

    /// <summary>Level 2: drag the Hat onto the Coat.</summary>
    private static GameObject Dress()
    {
        GameObject level = Level("Level2", "Drag the hat onto the coat");
        level.AddComponent<ClothLevel>().clothCount = 1;
        Ui.Make("Coat", level.transform, 200, 100, 300, 400, typeof(Image), typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().isTrigger = true;
        GameObject hat = Ui.Make("Hat", level.transform, -250, -450, 150, 150,
            typeof(Image), typeof(TouchMove), typeof(ClothItem), typeof(BoxCollider2D), typeof(Rigidbody2D));
        // With gravity off the hat's Rigidbody2D does not pull it down, so it stays where dragged.
        hat.GetComponent<Rigidbody2D>().gravityScale = 0;
        hat.GetComponent<ClothItem>().setPos = new Vector3(0, 150, 0);
        return level;
    }

    /// <summary>Level 3: tap the Box; the Gift shows and wins.</summary>
    private static GameObject Gift()
    {
        GameObject level = Level("Level3", "Open the box");
        GameObject gift = Ui.Make("Gift", level.transform, 0, 200, 200, 200, typeof(Image), typeof(ShowGameWin));
        // Hidden inside the builder so each copy starts without the gift; Instantiate remaps the
        // Box's showGO onto that copy's own Gift.
        gift.SetActive(false);
        Ui.Make("Box", level.transform, 0, -200, 300, 300, typeof(Image), typeof(ClickThis), typeof(ClickThisHideShowGO))
            .GetComponent<ClickThisHideShowGO>().showGO = gift;
        return level;
    }
}
