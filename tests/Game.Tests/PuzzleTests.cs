/*
 * Plays the puzzle scripts inside a level built by Kit.Play: a keypad code, a heart drawn out of a
 * chest, rapid taps, press-and-hold, picking a phone and drawing a line. Each test starts from
 * Kit.Fresh, so no saved state or singleton carries over. Failed answers are detected by counting
 * "LeftTip(Clone)" objects, and success through Kit.Won. Taps, presses and drags go through
 * Commands and Engine, one frame at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Commands;

public class PuzzleTests
{
    /// <summary>
    /// Every puzzle piece is 200 by 200, so a tap on its position lands inside it.
    /// </summary>
    static GameObject Make(Transform l, string name, float x, float y, params Type[] c) => Ui.Make(name, l, x, y, 200, 200, c);
    static string Typed => Kit.Find("Input").GetComponent<Text>().text;
    /// <summary>
    /// Counts wrong-answer tips by name, so a doubled tip would show up as 2.
    /// </summary>
    static int Tips => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == "LeftTip(Clone)");
    /// <summary>
    /// Names are separated by single spaces and tapped in order.
    /// </summary>
    static void Taps(string names) { foreach (string n in names.Split(' ')) Tap(n); }

    static void Keypad(Transform l, bool locked)
    {
        var c = l.gameObject.AddComponent<Computer>();
        c.inputText = Ui.Label("Input", l, 0, 600, 600, 100, "");
        for (int n = 0; n < 10; n++)
            typeof(Computer).GetField("bt_" + n).SetValue(c, Ui.Button("K" + n, l, (n % 3 - 1) * 260, 450 - n / 3 * 140));
        c.backButton = Ui.Button("Back", l, -260, -200);
        c.deleteButton = Ui.Button("Clear", l, 260, -200);
        var ok = Ui.Button("OK", l, 0, -350, null, typeof(ClickInput)).GetComponent<ClickInput>();
        (ok.inputText, ok.rightString, ok.isLock) = (c.inputText, "427", locked);
    }

    [Fact]
    public void Keypad_WrongCodeShowsTipRightCodeWins()
    {
        Kit.Fresh();
        Kit.Play(l => Keypad(l, false));
        Taps("K1 OK");
        Assert.Equal(1, Tips);
        // The tip appears on the OK button that was pressed.
        Assert.True(Vector2.Distance(Kit.At("OK"), Kit.At("LeftTip(Clone)")) < 0.01f);
        Assert.False(Kit.Won);
        // Clear empties the wrong "1", Back drops the 9, and the input reads "427".
        Taps("Clear K4 K2 K9 Back K7");
        Assert.Equal("427", Typed);
        Tap("OK");
        Assert.True(Kit.Won);
    }

    [Fact]
    public void Keypad_InputStopsAtNumCountAndBackOnEmptyIsHarmless()
    {
        Kit.Fresh();
        Kit.Play(l => Keypad(l, false));
        Taps("Back K1 K2 K3 K4");
        // Back on empty input leaves no error in the log, and the fourth digit is dropped because
        // input stops at three digits.
        Assert.Equal("123", Typed);
        Assert.DoesNotContain(Kit.Log, s => s.StartsWith("Error"));
    }

    [Fact]
    public void Keypad_LockedShowsTipUntilTheHeartIsDrawnOut()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            Keypad(l, true);
            GameObject heart = Make(l, "Heart", 300, -650, typeof(Image));
            heart.SetActive(false);
            var hurt = Make(l, "Chest", -300, -650, typeof(Image), typeof(TouchThis), typeof(GetHurt)).GetComponent<GetHurt>();
            (hurt.heartGO, hurt.ci) = (heart, l.Find("OK").GetComponent<ClickInput>());
        });
        // The right code is still refused while the lock is on.
        Taps("K4 K2 K7 OK");
        Assert.Equal(1, Tips);
        Assert.False(Kit.Won);
        Drag("Chest", 250, 100);
        // The heart shows at the end of the drag, 250 to the right of and 100 above the chest.
        Assert.True(Vector2.Distance(Kit.At("Chest") + new Vector2(250, 100), Kit.At("Heart")) < 0.01f);
        Tap("OK");
        Assert.True(Kit.Won);
    }

    [Fact]
    public void RapidTaps_FourWithinTheWindowWinAndAPauseClearsTheCount()
    {
        Kit.Fresh();
        Kit.Play(l => Make(l, "Trophy", 0, 0, typeof(Image), typeof(ContinuousClick), typeof(TrophyFragmentation)));
        Taps("Trophy Trophy Trophy");
        Wait(0.3f);
        // A 0.3 s pause after three taps resets the count, so three more taps are not enough and
        // only the fourth wins.
        Taps("Trophy Trophy Trophy");
        Assert.False(Kit.Won);
        Tap("Trophy");
        Assert.True(Kit.Won);
    }

    [Fact]
    public void Hold_ShowsThePictureAndMovesTheCarOnlyWhileHeld()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            GameObject pic = Make(l, "Picture", 0, 400, typeof(Image), typeof(ShowGO));
            Make(pic.transform, "Glow", 0, 0, typeof(Image));
            Make(l, "Eye", -300, 0, typeof(Image), typeof(ClickLook)).GetComponent<ClickLook>().show = pic.GetComponent<ShowGO>();
            GameObject car = Make(l, "Car", 0, -500, typeof(Rigidbody2D));
            car.GetComponent<Rigidbody2D>().gravityScale = 0;
            var pedal = Make(l, "Pedal", 300, 0, typeof(Image), typeof(MoveTarget)).GetComponent<MoveTarget>();
            (pedal.target, pedal.Speed) = ((RectTransform)car.transform, 300);
        });
        float Alpha(string n) => Kit.Find(n).GetComponent<Image>().color.a;
        Engine.Press(0, Kit.At("Eye"));
        Wait(0.25f);
        // After a quarter second of holding, the picture is part way through fading in.
        Assert.InRange(Alpha("Picture"), 0.3f, 0.7f);
        Engine.Release(0, Kit.At("Eye"));
        Wait(0.2f);
        // Releasing fades the picture and its Glow child back to fully transparent within 0.2 s.
        Assert.Equal(0, Alpha("Picture") + Alpha("Glow"));
        Engine.Press(0, Kit.At("Eye"));
        Wait(0.6f);
        Assert.InRange(Alpha("Glow"), 0.99f, 1.1f);
        Engine.Release(0, Kit.At("Eye"));

        float x = Kit.At("Car").x;
        Engine.Press(0, Kit.At("Pedal"));
        Wait(1);
        Engine.Release(0, Kit.At("Pedal"));
        Wait(0.5f);
        // One second held at Speed 300 moves the car about 300. The half second after release adds
        // nothing.
        Assert.InRange(Kit.At("Car").x - x, 290, 310);
    }

    [Fact]
    public void Iphone_WrongPhoneShowsTipRightOneWins()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            var p = l.gameObject.AddComponent<IphoneLevel>();
            (p.btAll, p.showTran) = (new Button[4], new Transform[4]);
            for (int i = 0; i < 4; i++)
                p.showTran[i] = (p.btAll[i] = Ui.Button("Phone" + i, l, (i - 1.5f) * 250, 0)).transform;
        });
        // The right phone is the only one whose first child is inactive. The wrong one is the next
        // index round the four, so a right phone 3 gives Phone0.
        int right = Enumerable.Range(0, 4).Single(i => !Kit.Find("Phone" + i).transform.GetChild(0).gameObject.activeSelf);
        string wrong = "Phone" + (right + 1) % 4;
        Tap(wrong);
        Assert.Equal(1, Tips);
        Assert.True(Vector2.Distance(Kit.At(wrong), Kit.At("LeftTip(Clone)")) < 0.01f);
        Assert.False(Kit.Won);
        Tap("Phone" + right);
        Assert.True(Kit.Won);
    }

    [Fact]
    public void LineDrawing_LineToTheEndWinsElsewhereItIsRemoved()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            Make(l, "Pen", -300, -300, typeof(Image), typeof(GetLine));
            Make(l, "GetLineEnd", 300, 300, typeof(Image));
        });
        Vector2 a = Kit.At("Pen"), off = a + new Vector2(0, 400);
        Engine.Press(0, a);
        Engine.Frame();
        Engine.Move(0, off);
        Engine.Frame();
        // The red line exists while the finger is down and is removed when it lifts away from the
        // end point.
        Assert.NotNull(Kit.Find("RedLine(Clone)"));
        Engine.Release(0, off);
        Engine.Frame();
        Assert.Null(Kit.Find("RedLine(Clone)"));
        Assert.False(Kit.Won);
        // Released where nothing is under the finger: a miss too.
        Kit.Find("Background").SetActive(false);
        Drag("Pen", 0, 400);
        Assert.Null(Kit.Find("RedLine(Clone)"));
        Assert.DoesNotContain(Kit.Log, l => l.StartsWith("Error"));
        // A drag of (600, 600) from the pen at (-300, -300) ends on GetLineEnd at (300, 300).
        Drag("Pen", 600, 600);
        Assert.True(Kit.Won);
    }
}
