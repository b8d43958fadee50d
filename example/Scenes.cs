// Unity's part: the three scenes that the game loads by name, built in code as blank placeholders
// holding the project's components, with their buttons wired as in the editor.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder fills an empty scene: Canvas first makes the camera, canvas and background, then
/// the builder adds that scene's objects and wires their buttons with persistent listeners, as the
/// editor would.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the prefabs and the builders of MenuScene, LevelScene and GameScene.</summary>
    public static void Register()
    {
        // Prefabs come first because Menu and LevelPicker call Resources.Load on paths that
        // Prefabs.Register provides.
        Prefabs.Register();
        Engine.RegisterScene("MenuScene", Menu);
        Engine.RegisterScene("LevelScene", LevelPicker);
        Engine.RegisterScene("GameScene", Game);
    }

    /// <summary>The "Main Camera" and the "Canvas" at the screen centre with its full-screen "Background".</summary>
    private static Transform Canvas()
    {
        // Sizes follow Screen, which Program sets to 1080 x 1920 before registering, so the canvas
        // is 1080 x 1920 centred at (540, 960).
        float w = Screen.width, h = Screen.height;
        Ui.Make("Main Camera", null, w / 2, h / 2, 0, 0, typeof(Camera)).tag = "MainCamera";
        Transform canvas = Ui.Make("Canvas", null, w / 2, h / 2, w, h, typeof(Canvas)).transform;
        Ui.Make("Background", canvas, 0, 0, w, h, typeof(Image));
        return canvas;
    }

    private static void Menu()
    {
        Transform canvas = Canvas();
        // A root outside the canvas; its bgClip is a named AudioClip rather than a loaded
        // resource.
        Ui.Make("MusicManager", null, 0, 0, 0, 0, typeof(MusicManager)).GetComponent<MusicManager>().bgClip = new AudioClip("BGM");

        GameObject panel = Ui.Make("SignPanel", canvas, 0, 450, 1000, 600, typeof(Image), typeof(SignSystem));
        var signSystem = panel.GetComponent<SignSystem>();
        signSystem.signImage = new Transform[7];
        // Seven day cells 130 apart in a row centred on the panel: x = (i - 3) * 130 runs from
        // -390 for Day1 to 390 for Day7.
        for (int i = 0; i < 7; i++)
            signSystem.signImage[i] = Ui.Make("Day" + (i + 1), panel.transform, (i - 3) * 130, 150, 110, 110, typeof(Image)).transform;
        // These two fields take the GameObjects built for the Sign prefab paths, not sprites.
        signSystem.showSprite = Resources.Load<GameObject>("Sign/Tick");
        signSystem.lockSprite = Resources.Load<GameObject>("Sign/Lock");
        GameObject sign = Ui.Make("SignButton", panel.transform, 0, -150, 300, 120, typeof(Image), typeof(SignButton));
        Ui.Label("Label", sign.transform, 0, 0, 300, 120, "Sign in");
        signSystem.sign = sign.GetComponent<SignButton>();
        signSystem.sign.startSP = new Sprite("signed");
        signSystem.sign.useSP = new Sprite("sign");
        // The same Touch clip the level picker loads.
        signSystem.sign.ac = Resources.Load<AudioClip>("Audios/Touch");

        Ui.Button("Start", canvas, 0, -50).onClick.AddPersistentListener(() => SceneManager.LoadScene("LevelScene"));
        // A null label lets the button read Sound; SoundHasButton is added after Image and Button.
        var sound = Ui.Button("Sound", canvas, -260, -300, null, typeof(SoundHasButton)).GetComponent<SoundHasButton>();
        sound.yesSprite = new Sprite("soundOn");
        sound.noSprite = new Sprite("soundOff");
        Ui.Button("Group", canvas, 0, -300, null, typeof(OpenGameGroup));
        Ui.Button("Quit", canvas, 260, -300, null, typeof(QuitButton));
    }

    private static void LevelPicker()
    {
        Transform canvas = Canvas();
        GameObject grid = Ui.Make("LevelVector", canvas, 0, 300, 800, 800, typeof(GridLayoutGroup), typeof(LevelVector));
        var picker = grid.GetComponent<LevelVector>();
        // showParent is the grid's own transform, so whatever is placed under it is arranged by
        // the GridLayoutGroup.
        picker.showParent = grid.transform;
        picker.ac = Resources.Load<AudioClip>("Audios/Touch");
        Ui.Button("Back", canvas, 0, -700).onClick.AddPersistentListener(() => SceneManager.LoadScene("MenuScene"));
    }

    private static void Game()
    {
        Transform canvas = Canvas();
        // A root outside the canvas, filled in before any of its panels.
        var gc = Ui.Make("GameConrtoller", null, 0, 0, 0, 0, typeof(GameConrtoller)).GetComponent<GameConrtoller>();
        gc.stopSprite = Prefabs.StopSprite;
        gc.continueSprite = Prefabs.ContinueSprite;
        // levelUI is an empty screen-sized RectTransform under the canvas; the cast holds since
        // Ui.Make already treats every transform as a RectTransform.
        gc.levelUI = (RectTransform)Ui.Make("LevelUI", canvas, 0, 0, Screen.width, Screen.height).transform;
        gc.levelText = Ui.Label("LevelText", canvas, -260, 700, 400, 100, "");
        // Method groups bind to this gc, so each button calls the controller built in this same
        // scene.
        Ui.Button("Restart", canvas, -390, 840).onClick.AddPersistentListener(gc.ResetGame);
        Ui.Button("Skip", canvas, -130, 840).onClick.AddPersistentListener(gc.JumpLevel);
        Ui.Button("Menu", canvas, 130, 840).onClick.AddPersistentListener(gc.BackMenu);
        Ui.Button("Levels", canvas, 390, 840).onClick.AddPersistentListener(gc.BackLevel);

        // The result panels leave the top buttons free; the pause panel covers the whole screen.
        gc.winGO = Panel("WinPanel", canvas, 900, 1000);
        gc.winTip = Ui.Label("WinTip", gc.winGO.transform, 0, 250, 800, 150, "");
        // Only the win panel has Next; the end panel offers only Menu and Levels.
        Ui.Button("Next", gc.winGO.transform, 0, 0).onClick.AddPersistentListener(gc.NextLevel);
        Ui.Button("WinMenu", gc.winGO.transform, -260, -250).onClick.AddPersistentListener(gc.BackMenu);
        Ui.Button("WinLevels", gc.winGO.transform, 260, -250).onClick.AddPersistentListener(gc.BackLevel);

        gc.endGO = Panel("EndPanel", canvas, 900, 1000);
        gc.endTip = Ui.Label("EndTip", gc.endGO.transform, 0, 250, 800, 150, "");
        Ui.Button("EndMenu", gc.endGO.transform, -260, -250).onClick.AddPersistentListener(gc.BackMenu);
        Ui.Button("EndLevels", gc.endGO.transform, 260, -250).onClick.AddPersistentListener(gc.BackLevel);

        gc.stopUI = Panel("StopPanel", canvas, Screen.width, Screen.height);
        Ui.Button("Continue", gc.stopUI.transform, 0, 0).onClick.AddPersistentListener(gc.ContinueGame);
        Ui.Button("StopMenu", gc.stopUI.transform, -260, -250).onClick.AddPersistentListener(gc.BackMenu);
        Ui.Button("StopLevels", gc.stopUI.transform, 260, -250).onClick.AddPersistentListener(gc.BackLevel);
    }

    /// <summary>
    /// Panels start inactive, and GameObject.Find skips inactive objects, so Commands.Find cannot
    /// reach their buttons until something shows the panel.
    /// </summary>
    private static GameObject Panel(string name, Transform canvas, float w, float h)
    {
        GameObject panel = Ui.Make(name, canvas, 0, 0, w, h, typeof(Image));
        panel.SetActive(false);
        return panel;
    }
}
