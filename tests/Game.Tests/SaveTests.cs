/*
 * Checks what is saved and loaded through MyPlayerfabsToJson: level progress, stamina with its
 * timed refill, hint bulbs and sound settings. Kit.Fresh(folder) clears the singletons but keeps
 * the save folder, so the next Instance access reloads from disk as a restarted program would.
 * Some tests write saved strings directly before the first access to set up the state being
 * loaded.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
    static string Saved(string key) => MyPlayerfabsToJson.GetString(key);
    /// <summary>
    /// "One shot audio" is the name of the temporary objects Unity creates for clips played at a
    /// point, so this counts sounds actually played.
    /// </summary>
    static int OneShots => UnityEngine.Object.FindObjectsOfType<AudioSource>().Count(a => a.name == "One shot audio");

    [Fact]
    public void ProgressIsKeptAndAdvancesOnlyOnTheHighestLevel()
    {
        string folder = Kit.Fresh();
        Assert.Equal(3, LevelData.Instance.maxLevel);
        Assert.Equal(1, LevelData.Instance.currentMaxlevel);
        // Clearing level 2 while only level 1 is unlocked changes nothing. Clearing level 1 twice
        // advances the maximum only once.
        LevelData.Instance.Clearance(2);
        Assert.Equal(1, LevelData.Instance.currentMaxlevel);
        LevelData.Instance.Clearance(1);
        LevelData.Instance.Clearance(1);
        Assert.Equal(2, LevelData.Instance.currentMaxlevel);
        Kit.Fresh(folder);
        Assert.Equal(2, LevelData.Instance.currentMaxlevel);
        // A value written straight to the store is picked up on the next load.
        MyPlayerfabsToJson.SetString("currentMaxlevel", "3");
        Kit.Fresh(folder);
        Assert.Equal(3, LevelData.Instance.currentMaxlevel);
    }

    [Fact]
    public void StaminaStartsAtThreeRefusesOverdraftAndIsCapped()
    {
        string folder = Kit.Fresh();
        Assert.Equal(3, StrengthSystem.Instance.currentStrength);
        Kit.Fresh(folder);
        Assert.Equal(3, StrengthSystem.Instance.currentStrength);
        // Spending more stamina than is held is refused and leaves both the value and the saved
        // text at 3.
        Assert.False(StrengthSystem.Instance.UseStrength(4));
        Assert.Equal(3, StrengthSystem.Instance.currentStrength);
        Assert.Equal("3", Saved("currentStrength"));
        StrengthSystem.Instance.AddStrength(9);
        // Adding 9 stops at the cap of 5.
        Assert.Equal(5, StrengthSystem.Instance.currentStrength);
        Assert.Equal("5", Saved("currentStrength"));
    }

    [Fact]
    public void StaminaRefillsWhileAwayAndCountsDown()
    {
        Kit.Fresh();
        DateTime then = DateTime.Now.AddMinutes(-12).AddSeconds(-55);
        MyPlayerfabsToJson.SetString("lastDate", MyDateTime.DateToString(then));
        MyPlayerfabsToJson.SetString("currentStrength", "2");
        // 12 min 55 s away with 2 stamina adds two points and moves lastDate forward 10 minutes,
        // so one point takes 5 minutes. About 2 min 4 s are then left until the next point.
        Assert.Equal(4, StrengthSystem.Instance.currentStrength);
        Assert.Equal("4", Saved("currentStrength"));
        Assert.Equal(MyDateTime.DateToString(then.AddMinutes(10)), Saved("lastDate"));
        Assert.Equal("02", StrengthSystem.Instance.GetMinute());
        Assert.Matches("^0[34]$", StrengthSystem.Instance.GetSecond());

        Kit.Fresh();
        MyPlayerfabsToJson.SetString("lastDate", MyDateTime.DateToString(DateTime.Now.AddHours(-1)));
        MyPlayerfabsToJson.SetString("currentStrength", "2");
        Assert.Equal(5, StrengthSystem.Instance.currentStrength);
        // At the full 5, the countdown shows all zeros.
        Assert.Equal("0000", StrengthSystem.Instance.GetMinute() + StrengthSystem.Instance.GetSecond());
    }

    [Fact]
    public void DateTextRoundTrips()
    {
        var date = new DateTime(2023, 11, 25, 13, 47, 58);
        Assert.Equal("2023y11M25d13h47m58s", MyDateTime.DateToString(date));
        // The date text round-trips exactly, to the second.
        Assert.Equal(date, MyDateTime.StringToDate(MyDateTime.DateToString(date)));
    }

    [Fact]
    public void BulbsAreCappedRefusedWhenShortAndKept()
    {
        string folder = Kit.Fresh();
        Assert.Equal(3, TipData.Instance.currentTipCount);
        Assert.False(TipData.Instance.UseTip(4));
        Assert.Equal(3, TipData.Instance.currentTipCount);
        Assert.Equal("3", Saved("currentTipCount"));
        TipData.Instance.AddTip(20);
        Assert.Equal(TipData.Instance.maxTipCount, TipData.Instance.currentTipCount);
        Assert.True(TipData.Instance.UseTip(2));
        Kit.Fresh(folder);
        // 8 bulbs are left after spending 2 from the cap, so maxTipCount is 10.
        Assert.Equal(8, TipData.Instance.currentTipCount);
    }

    [Fact]
    public void SoundSettingsAreKeptAndMutedEffectsAreSilent()
    {
        string folder = Kit.Fresh();
        Engine.LoadScene("MenuScene");
        Engine.Frame();
        MusicManager.Instance.SetBGMVolume(0.4f);
        MusicManager.Instance.SetEFMVolume(0.6f);
        MusicManager.Instance.SetHasBGM(false);
        MusicManager.Instance.SetHasEFM(false);
        new GameObject("Fx").AddComponent<StartAudioEffect>().ac = new AudioClip("fx");
        Engine.Frame();
        // With effects muted, the effect script plays no one-shot sound.
        Assert.Equal(0, OneShots);

        Kit.Fresh(folder);
        Engine.LoadScene("MenuScene");
        Engine.Frame();
        MusicManager music = MusicManager.Instance;
        Assert.False(music.isHasBGM || music.isHasEFM);
        // With music off, the music source volume is 0, and turning it on restores the saved 0.4.
        Assert.Equal(0, music.GetComponent<AudioSource>().volume);
        music.SetHasBGM(true);
        Assert.Equal(0.4f, music.GetComponent<AudioSource>().volume);
        music.SetHasEFM(true);
        music.PlayEFM(new AudioClip("fx"));
        Assert.Equal(0.6f, UnityEngine.Object.FindObjectsOfType<AudioSource>().Single(a => a.name == "One shot audio").volume);
    }
}
