/*
 * Drives the menu, level picker and game screen the way a player would, checking scene changes,
 * panels, saved progress, stamina and bulb costs, and the ad offers made when either runs short.
 * Won opens a level, wins it and runs just past the one-second delay after which the win is saved
 * and the panel opens. Most tests start from Kit.Fresh and go through Kit.Game or Menu, so each
 * begins with 3 stamina and 3 bulbs. Taps go through Commands and time through Engine.Run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    static string Text(string name) => Kit.Find(name).GetComponent<Text>().text;
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Counts clones of a prefab by name, so a tip shown twice would count 2.
    /// </summary>
    static int Tips(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name + "(Clone)");
    static void Menu()
    {
        Engine.LoadScene("MenuScene");
        Engine.Frame();
    }
    static GameConrtoller Won(int level)
    {
        GameConrtoller gc = Kit.Game(level);
        WinMidddle.Instance.GameWin();
        // 1.1 s is just past the one-second delay on the win.
        Engine.Run(1.1f);
        return gc;
    }

    [Fact]
    public void GameScreenOpensOnThePickedLevel()
    {
        Kit.Fresh();
        GameConrtoller gc = Kit.Game(2);
        Assert.Equal("第2关", Text("LevelText"));
        Assert.Equal(2, gc.level);
        // The level prefab's clone is the first child of levelUI.
        Assert.Equal("Level2(Clone)", gc.levelUI.GetChild(0).name);
    }

    [Fact]
    public void WinShowsTipSavesAfterOneSecondAndOpensPanel()
    {
        Kit.Fresh();
        GameConrtoller gc = Kit.Game(1);
        WinMidddle.Instance.GameWin();
        WinMidddle.Instance.GameWin();
        Assert.True(Kit.Won);
        // A second GameWin must not show a second tip. At 0.9 s nothing is saved and the panel is
        // still hidden.
        Engine.Run(0.9f);
        Assert.Equal("1", MyPlayerfabsToJson.GetString("currentMaxlevel"));
        Assert.False(gc.winGO.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal("2", MyPlayerfabsToJson.GetString("currentMaxlevel"));
        Assert.True(gc.winGO.activeSelf);
        Assert.False(gc.endGO.activeSelf);
        Assert.Equal(1, Tips("rightTip"));

        // Level 3 is the last of the three levels, so its win opens endGO instead of winGO. It
        // still saves 4, once level 3 is unlocked.
        LevelData.Instance.currentMaxlevel = 3;
        gc = Won(3);
        Assert.True(gc.endGO.activeSelf);
        Assert.False(gc.winGO.activeSelf);
        Assert.Equal("4", MyPlayerfabsToJson.GetString("currentMaxlevel"));
    }

    [Fact]
    public void NextPaysStaminaOrOffersAnAd()
    {
        Kit.Fresh();
        GameConrtoller gc = Won(1);
        Commands.Tap("Next");
        // Next costs one stamina, leaving 2 of 3, and opens level 2 with the win cleared.
        Assert.Equal(2, StrengthSystem.Instance.currentStrength);
        Assert.Equal("第2关", Text("LevelText"));
        Assert.NotNull(Kit.Find("Level2(Clone)"));
        Assert.False(gc.winGO.activeSelf);
        Assert.False(Kit.Won);

        StrengthSystem.Instance.UseStrength(2);
        WinMidddle.Instance.GameWin();
        Engine.Run(1.1f);
        // With no stamina, Next offers an ad. Declining closes it at 0, and accepting adds one
        // point but leaves the game on level 2.
        Commands.Tap("Next");
        Assert.NotNull(Kit.Find("AdvertisementTip(Clone)"));
        Commands.Tap("AdNo");
        Assert.Null(Kit.Find("AdvertisementTip(Clone)"));
        Assert.Equal(0, StrengthSystem.Instance.currentStrength);
        Commands.Tap("Next");
        Commands.Tap("AdYes");
        Assert.Null(Kit.Find("AdvertisementTip(Clone)"));
        Assert.Equal(1, StrengthSystem.Instance.currentStrength);
        Assert.Equal(2, gc.level);
    }

    [Fact]
    public void SkipTakesTwoBulbsOrOffersAnAd()
    {
        Kit.Fresh();
        GameConrtoller gc = Kit.Game(1);
        Commands.Tap("Skip");
        Assert.NotNull(Kit.Find("JudgeTip(Clone)"));
        Assert.Equal(3, TipData.Instance.currentTipCount);
        Commands.Tap("Yes");
        // Skipping costs two bulbs, 3 to 1, and counts as a win on level 1.
        Assert.Equal(1, TipData.Instance.currentTipCount);
        Assert.Equal("2", MyPlayerfabsToJson.GetString("currentMaxlevel"));
        Assert.True(gc.winGO.activeSelf);

        Commands.Tap("Next");
        // With one bulb, Skip offers an ad first. Accepting adds one bulb and only then asks, and
        // the level advances only on Yes.
        Commands.Tap("Skip");
        Assert.Null(Kit.Find("JudgeTip(Clone)"));
        Assert.NotNull(Kit.Find("AdvertisementTip(Clone)"));
        Commands.Tap("AdYes");
        Assert.Equal(2, TipData.Instance.currentTipCount);
        Assert.NotNull(Kit.Find("JudgeTip(Clone)"));
        Assert.Equal("2", MyPlayerfabsToJson.GetString("currentMaxlevel"));
        Commands.Tap("Yes");
        Assert.Equal(0, TipData.Instance.currentTipCount);
        Assert.Equal("3", MyPlayerfabsToJson.GetString("currentMaxlevel"));
    }

    [Fact]
    public void RestartRebuildsAndFailureResetIsIgnoredAfterAWin()
    {
        Kit.Fresh();
        GameConrtoller gc = Kit.Game(2);
        GameObject level = Kit.Find("Level2(Clone)");
        Vector2 hat = Kit.At("Hat");
        gc.ResetGameByOver();
        Engine.Frame();
        // Before a win, a failure reset removes the old level by the next frame and builds a new
        // one.
        Assert.True(level == null);
        level = Kit.Find("Level2(Clone)");
        Assert.NotNull(level);

        WinMidddle.Instance.GameWin();
        Engine.Run(1.1f);
        // After a win, a failure reset is ignored, so the level and the win panel stay.
        gc.ResetGameByOver();
        Engine.Frame();
        Assert.True(level != null);
        Assert.True(Kit.Won && gc.winGO.activeSelf);

        // The old level is gone before the next frame: its Hat never pushes the new one.
        Commands.Tap("Restart");
        // Unity's == reports the destroyed level as null at once, with no frame run in between.
        Assert.True(level == null);
        Assert.NotNull(Kit.Find("Level2(Clone)"));
        Assert.Equal(hat, Kit.At("Hat"));
        Assert.False(Kit.Won || gc.winGO.activeSelf);
        Assert.Equal("第2关", Text("LevelText"));
    }

    [Fact]
    public void PauseAndContinueSwitchTimeAndStopSprite()
    {
        Kit.Fresh();
        GameConrtoller gc = Kit.Game(1);
        Image stop = Kit.Find("Stop").GetComponent<Image>();
        Commands.Tap("Stop");
        Assert.True(gc.stopUI.activeSelf);
        // Pausing sets time scale to 0 and swaps the Stop button to the continue sprite. Continue
        // reverses both.
        Assert.Equal(0, Time.timeScale);
        Assert.Same(gc.continueSprite, stop.sprite);
        Commands.Tap("Continue");
        Assert.False(gc.stopUI.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Same(gc.stopSprite, stop.sprite);
    }

    [Fact]
    public void MenuAndLevelsLoadTheirScenesAfterADelay()
    {
        foreach ((string button, string scene) in new[] { ("Menu", "MenuScene"), ("Levels", "LevelScene"), ("StopMenu", "MenuScene") })
        {
            Kit.Fresh();
            Kit.Game(1);
            // StopMenu is on the pause panel, so it is tapped while paused.
            if (button == "StopMenu") Commands.Tap("Stop");
            Commands.Tap(button);
            // The scene switch happens between 0.15 s and 0.3 s after the tap. For StopMenu this
            // holds even though the game is paused.
            Engine.Run(0.15f);
            Assert.Equal("GameScene", Scene);
            Engine.Run(0.15f);
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void LevelPickerShowsUnlockedLevelsAndSpendsStamina()
    {
        Kit.Fresh();
        Menu();
        LevelData.Instance.Clearance(1);
        Commands.Tap("Start");
        Transform grid = Kit.Find("LevelVector").transform;
        // With level 1 cleared, two of the three levels show buttons and the third shows a lock.
        Assert.Equal(new[] { "LevelButton(Clone)", "LevelButton(Clone)", "Lock(Clone)" },
            Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name));
        Commands.Tap("2");
        // Picking a level costs one stamina, and the game scene opens within 0.3 s.
        Assert.Equal(2, StrengthSystem.Instance.currentStrength);
        Engine.Run(0.3f);
        Assert.Equal("GameScene", Scene);
        Assert.Equal("第2关", Text("LevelText"));

        StrengthSystem.Instance.UseStrength(2);
        Engine.LoadScene("LevelScene");
        Engine.Frame();
        Commands.Tap("1");
        // With no stamina, the ad is offered. Accepting gives one point but stays on the picker.
        Assert.NotNull(Kit.Find("AdvertisementTip(Clone)"));
        Commands.Tap("AdYes");
        Engine.Run(0.5f);
        Assert.Equal("LevelScene", Scene);
        Assert.Equal(1, StrengthSystem.Instance.currentStrength);
    }

    [Fact]
    public void SignInClaimsOncePerDay()
    {
        Kit.Fresh();
        Menu();
        DateTime now = DateTime.Now;
        // The panel closed without a claim and opened again still claims once.
        GameObject panel = Kit.Find("SignPanel");
        panel.SetActive(false);
        panel.SetActive(true);
        Commands.Tap("SignButton");
        // One claim sets signCount to 1, saves today as year, month and day joined by y, m and d,
        // and adds one bulb.
        Assert.Equal("1", MyPlayerfabsToJson.GetString("signCount"));
        Assert.Equal(now.Year + "y" + now.Month + "m" + now.Day + "d", MyPlayerfabsToJson.GetString("date"));
        Assert.Equal(4, TipData.Instance.currentTipCount);
        Engine.Run(1.5f);
        Assert.Equal("+1", Kit.Find("LightShow(Clone)").GetComponentInChildren<Text>().text);
        // A second claim on the same day adds nothing and shows no second "+1".
        Commands.Tap("SignButton");
        Engine.Run(1.5f);
        Assert.Equal("1", MyPlayerfabsToJson.GetString("signCount"));
        Assert.Equal(4, TipData.Instance.currentTipCount);
        Assert.Equal(1, Tips("LightShow"));
        Assert.DoesNotContain(Kit.Log, l => l.StartsWith("Error"));
    }

    [Fact]
    public void SoundSwitchMutesMusicAndEffects()
    {
        Kit.Fresh();
        Menu();
        Commands.Tap("Sound");
        // One tap on Sound turns both music and effects off, saves both flags as 0 and shows the
        // off sprite.
        Assert.False(MusicManager.Instance.isHasEFM || MusicManager.Instance.isHasBGM);
        Assert.Equal(0, PlayerPrefs.GetInt("HasEFM") + PlayerPrefs.GetInt("HasBGM"));
        GameObject sound = Kit.Find("Sound");
        Assert.Same(sound.GetComponent<SoundHasButton>().noSprite, sound.GetComponent<Image>().sprite);
    }

    [Fact]
    public void QuitAsksThenQuitsAndGroupOpens()
    {
        Kit.Fresh();
        Menu();
        Commands.Tap("Group");
        Assert.Contains("Activity: the player group page opens", Kit.Log);
        Commands.Tap("Quit");
        Assert.NotNull(Kit.Find("JudgeTip(Clone)"));
        // Quit only asks at first, and the quit request happens on Yes.
        Assert.False(Engine.QuitRequested);
        Commands.Tap("Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void AdsStartAndToastShows()
    {
        Kit.Fresh();
        Menu();
        Assert.True(UnityEngine.Object.FindObjectOfType<AdManager>().isInit);
        // The menu sets up ads and shows a splash ad, and a toast is written to the log.
        Assert.Contains(Kit.Log, l => l.Contains("splash ad"));
        AdUnion.ToastUtils.showToast("hello");
        Assert.Contains("Toast: hello", Kit.Log);
    }
}
