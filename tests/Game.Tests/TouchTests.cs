/*
 * Tests the game's touch-driven level components. Each test resets shared state with Kit.Fresh and
 * builds a small scene in a Kit.Play callback that places objects under the supplied parent
 * transform. It then drives input either through the Tap, Drag and Wait commands or through raw
 * Engine press, move, release and frame calls. Results are checked through Kit.Won, whether
 * objects still exist, and their positions, with every object looked up again by the name it was
 * given when created.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Commands;

public class TouchTests
{
    /// <summary>
    /// Every object is built with the same two 200 arguments to Ui.Make, so all test objects share
    /// one footprint; c lists the components to add.
    /// </summary>
    static GameObject Make(Transform l, string name, float x, float y, params Type[] c) => Ui.Make(name, l, x, y, 200, 200, c);
    static bool Has(string name) => Kit.Find(name) != null;
    /// <summary>
    /// Passes when the named object lies within 0.01 of want, and the failure message reports where
    /// it actually is.
    /// </summary>
    static void Near(Vector2 want, string name) => Assert.True(Vector2.Distance(want, Kit.At(name)) < 0.01f, name + " at " + Kit.At(name));
    static readonly Vector2 X = new Vector2(1, 0), Y = new Vector2(0, 1);

    [Fact]
    public void TapLevel_WinsOnceUnlocked()
    {
        Kit.Fresh();
        Kit.Play(l => Make(l, "Lock", 0, 0, typeof(Image), typeof(ClickThis), typeof(LockClickWin)));
        // The first tap comes while isLock is still set, so it must not win; clearing the field
        // then lets the identical tap win.
        Tap("Lock");
        Assert.False(Kit.Won);
        Kit.Get<LockClickWin>("Lock").isLock = false;
        Tap("Lock");
        Assert.True(Kit.Won);
    }

    [Fact]
    public void HintBoard_CloseButtonWiredInThePrefabRemovesTheLevelsBoard()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            var tip = Make(l, "Board", 0, 300, typeof(Image), typeof(LevelTip)).GetComponent<LevelTip>();
            Ui.Button("Close", tip.transform, 0, 0).onClick.AddPersistentListener(tip.DestroyThis);
        });
        Tap("Close");
        Assert.False(Has("Board"));
    }

    [Fact]
    public void DragLevel_ItemDroppedOnCoatStaysThereAndWins()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            // clothCount is 1, so a single correct drop should be enough to finish the level.
            l.gameObject.AddComponent<ClothLevel>().clothCount = 1;
            Make(l, "Coat", 200, 200, typeof(Image), typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().isTrigger = true;
            GameObject hat = Make(l, "Hat", -300, -400, typeof(Image), typeof(TouchMove), typeof(ClothItem), typeof(BoxCollider2D), typeof(Rigidbody2D));
            // Zero gravity keeps the hat from falling between drags, so only the drags move it.
            hat.GetComponent<Rigidbody2D>().gravityScale = 0;
            // The final assertion expects the hat to rest at the coat's position plus this 150 in
            // y, as the coat's child.
            hat.GetComponent<ClothItem>().setPos = new Vector3(0, 150, 0);
        });
        // Summing the offsets, the hat goes from (-300,-400) to (-200,-400), missing the coat,
        // then to (200,200), the coat's creation position.
        Drag("Hat", 100, 0);
        Assert.False(Kit.Won);
        Drag("Hat", 400, 600);
        Assert.True(Kit.Won);
        Assert.Same(Kit.Find("Coat").transform, Kit.Find("Hat").transform.parent);
        Near(Kit.At("Coat") + 150 * Y, "Hat");
    }

    [Fact]
    public void DropLevel_EachFoodDroppedOnTheCatCountsDown()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            // Two cats' worth of food is needed; each fish is removed on a good drop and only the
            // second drop wins.
            l.gameObject.AddComponent<FoodCatLevel>().catCount = 2;
            var cat = (RectTransform)Make(l, "Cat", 300, 300, typeof(Image)).transform;
            for (int i = 0; i < 2; i++)
                Make(l, "Fish" + i, -300 * i, -400, typeof(Image), typeof(TouchMoveBack), typeof(MukeSet)).GetComponent<TouchMoveBack>().target = cat;
        });
        // Fish0 starts at (0,-400) and Fish1 at (-300,-400), so offsets of (300,700) and (600,700)
        // both end at the cat's (300,300).
        Drag("Fish0", 300, 700);
        Assert.False(Has("Fish0"));
        Assert.False(Kit.Won);
        Drag("Fish1", 600, 700);
        Assert.True(Kit.Won);
    }

    [Fact]
    public void SwipeLevel_RightwardSwipeLiftsTheCoverAndWins()
    {
        Kit.Fresh();
        Kit.Play(l => Make(l, "Cover", 0, 0, typeof(Image), typeof(TouchRight), typeof(BottleCover)));
        Vector2 start = Kit.At("Cover");
        // Each 200-unit rightward swipe is expected to lift the cover, 15 up after the first and
        // 100 after the second, which wins.
        Drag("Cover", 200, 0);
        Near(start + 15 * Y, "Cover");
        Assert.False(Kit.Won);
        Drag("Cover", 200, 0);
        Near(start + 100 * Y, "Cover");
        Assert.True(Kit.Won);
    }

    /// <summary>
    /// Rain is a child of Cloud placed 250 below it, so it goes away when the cloud's hiding takes
    /// effect.
    /// </summary>
    static void Cloud(Transform l) => Make(Make(l, "Cloud", 0, 0, typeof(Image), typeof(HideCloud)).transform, "Rain", 0, -250, typeof(Image));

    [Fact]
    public void RubLevel_RubbedAwayCloudWinsHalfASecondLater()
    {
        Kit.Fresh();
        Kit.Play(Cloud);
        Drag("Cloud", 300, 0);
        Assert.True(Has("Rain"));
        Drag("Cloud", 300, 0);
        Assert.False(Has("Rain"));
        Assert.False(Kit.Won);
        // The rain is already gone but the win is expected only after half a second, by which time
        // the cloud itself is gone too.
        Wait(0.5f);
        Assert.True(Kit.Won);
        Assert.False(Has("Cloud"));
    }

    [Fact]
    public void RubLevel_RubbingOnAfterTheCloudIsGoneStartsOneWin()
    {
        Kit.Fresh();
        Kit.Play(Cloud);
        Drag("Cloud", 1500, 0);
        // Reads the non-public instance field coroutines declared on MonoBehaviour to count what
        // HideCloud has running; one long rub must leave exactly one.
        var running = (IList)typeof(MonoBehaviour).GetField("coroutines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Kit.Get<HideCloud>("Cloud"));
        Assert.Single(running);
        Wait(0.5f);
        Assert.True(Kit.Won);
    }

    static void Three(Transform l)
    {
        var three = l.gameObject.AddComponent<TouchThree>();
        // Builds three pads P0, P1 and P2 at x of -300, 0 and 300.
        TouchThis T(int i) => Make(l, "P" + i, (i - 1) * 300, 0, typeof(Image), typeof(TouchThis)).GetComponent<TouchThis>();
        (three.tt1, three.tt2, three.tt3) = (T(0), T(1), T(2));
    }

    [Fact]
    public void SeveralFingerLevel_WinsWithThreeHeldAtOnce()
    {
        Kit.Fresh();
        Kit.Play(Three);
        Engine.Press(0, Kit.At("P0"));
        Engine.Press(1, Kit.At("P1"));
        Engine.Frame();
        // Lifting finger 1 before finger 2 lands leaves only two pads held in that frame, so no
        // win until P1 is pressed again.
        Engine.Release(1, Kit.At("P1"));
        Engine.Press(2, Kit.At("P2"));
        Engine.Frame();
        Assert.False(Kit.Won);
        Engine.Press(1, Kit.At("P1"));
        Engine.Frame();
        Assert.True(Kit.Won);
    }

    [Fact]
    public void TouchThis_SecondFingerDoesNotEndTheTrackedOne()
    {
        Kit.Fresh();
        Kit.Play(Three);
        Vector2 p0 = Kit.At("P0");
        Engine.Press(0, p0);
        Engine.Press(1, p0);
        // Both fingers on P0 lift before the frame, so P0 must read as not held and the level
        // stays unwon until finger 4 presses it.
        Engine.Release(0, p0);
        Engine.Release(1, p0);
        Engine.Press(2, Kit.At("P1"));
        Engine.Press(3, Kit.At("P2"));
        Engine.Frame();
        Assert.False(Kit.Won);
        Engine.Press(4, p0);
        Engine.Frame();
        Assert.True(Kit.Won);
    }

    [Fact]
    public void PinchLevel_SpreadAppleShowsTheSeedWhoseTapWins()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            GameObject seed = Make(l, "Seed", 0, -500, typeof(Image), typeof(ClickThis));
            seed.SetActive(false);
            Make(l, "Apple", 0, 200, typeof(Image), typeof(ToTouchBig), typeof(BigApple)).GetComponent<BigApple>().showGO = seed;
        });
        Vector2 a = Kit.At("Apple");
        // The fingers start 100 apart and end 200 apart, and the test expects the apple's scale to
        // reach the ratio 2 to three decimal places.
        Engine.Press(0, a - 50 * X);
        Engine.Press(1, a + 50 * X);
        Engine.Frame();
        Engine.Move(0, a - 100 * X);
        Engine.Move(1, a + 100 * X);
        Engine.Frame();
        Engine.Release(0, a - 100 * X);
        Engine.Release(1, a + 100 * X);
        Engine.Frame();
        Assert.Equal(2, Kit.Find("Apple").transform.localScale.x, 3);
        Assert.True(Has("Seed"));
        Tap("Seed");
        Assert.True(Kit.Won);
    }

    [Fact]
    public void GolfSwing_FireTurnsTheClub150DegreesOver1point5Seconds()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            var g = l.gameObject.AddComponent<glof>();
            g.fire_btn = Ui.Button("Fire", l, 0, -500);
            g.gan = Make(l, "Club", 0, 200, typeof(touchRotate)).GetComponent<touchRotate>();
        });
        Tap("Fire");
        // At 1 s the club must be between 100 and 120 degrees; by 2 s, past the 1.5 s turn, it
        // must rest at 150 to one decimal.
        Wait(1);
        Assert.InRange(Kit.Find("Club").transform.eulerAngles.z, 100, 120);
        Wait(1);
        Assert.Equal(150, Kit.Find("Club").transform.eulerAngles.z, 1);
    }

    [Fact]
    public void TouchMove_DisabledMidDragOrBeforeNoLongerDrags()
    {
        Kit.Fresh();
        Kit.Play(l => Make(l, "Block", 0, 0, typeof(Image), typeof(TouchMove)));
        var move = Kit.Get<TouchMove>("Block");
        // Grabbing 50 above the centre checks that the block moves by the finger's offset, not
        // snapping its centre to the finger.
        Vector2 p = Kit.At("Block"), grab = p + 50 * Y;
        Engine.Press(0, grab);
        Engine.Move(0, grab + 100 * X);
        Assert.True(move.isTouch);
        Near(p + 100 * X, "Block");
        // Disabling mid-drag must clear isTouch, so the remaining moves and the next drag leave
        // the block where it was.
        move.enabled = false;
        Assert.False(move.isTouch);
        Engine.Move(0, grab + 200 * X);
        Engine.Release(0, grab + 200 * X);
        Drag("Block", 0, 300);
        Near(p + 100 * X, "Block");
        move.enabled = true;
        Drag("Block", 0, 300);
        Near(p + 100 * X + 300 * Y, "Block");
    }

    [Fact]
    public void TouchMoveBack_ReturnsHomeOffTargetAndStaysOnIt()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            var mat = (RectTransform)Make(l, "Mat", 0, 200, typeof(Image)).transform;
            Make(l, "Dish", 0, -400, typeof(Image), typeof(TouchMoveBack)).GetComponent<TouchMoveBack>().target = mat;
        });
        Vector2 home = Kit.At("Dish");
        // A drop off the mat sends the dish home with isEnd still false, while the 600 upward drop
        // from (0,-400) lands on the mat at (0,200).
        Drag("Dish", 400, 0);
        Near(home, "Dish");
        Assert.False(Kit.Get<TouchMoveBack>("Dish").isEnd);
        Drag("Dish", 0, 600);
        Near(home + 600 * Y, "Dish");
        // Once placed on the target the dish ignores further drags.
        Drag("Dish", 50, 0);
        Near(home + 600 * Y, "Dish");
    }

    [Fact]
    public void Swipe_TheWrongWayOrTooShortDoesNothing()
    {
        Kit.Fresh();
        Kit.Play(l =>
        {
            GameObject match = Make(l, "Match", 0, 400, typeof(Image));
            match.SetActive(false);
            Make(l, "MatchBox", 0, 0, typeof(Image), typeof(TouchRight), typeof(MatchBoxOpen)).GetComponent<MatchBoxOpen>().showGO = match;
        });
        // A leftward swipe and a 40-unit rightward one must both leave the match hidden; only the
        // 200-unit rightward swipe opens the box.
        Drag("MatchBox", -200, 0);
        Drag("MatchBox", 40, 0);
        Assert.False(Has("Match"));
        Drag("MatchBox", 200, 0);
        Assert.True(Has("Match"));
        Assert.False(Has("MatchBox"));
    }
}
