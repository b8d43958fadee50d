/*
 * Builds small levels through PlayBits and checks how game components react to drags, taps,
 * shakes, contacts and triggers. Each test passes Start a lambda that lays out the scene, keeps
 * the returned level object when a restart must be spotted, then drives the scene with drags, taps
 * and stepped time. Timing checks come in pairs: nothing has happened just before a moment, and it
 * has just after, which pins each outcome inside a short window. Falls are traced with the stub
 * gravity of -9.81 scaled by 100, that is 981 units per second squared.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Ui;
using static PlayBits;
using static Kit;
using static UnityEngine.Engine;
using static Xunit.Assert;

static class PlayBits
{
    public static readonly Type I = typeof(Image), Box = typeof(BoxCollider2D), TM = typeof(TouchMove), Anim = typeof(Animator), RB = typeof(Rigidbody2D);
    public static T Add<T>(string n, Transform p, float x, float y, float w, float h, params Type[] c) where T : Component => Make(n, p, x, y, w, h, c).AddComponent<T>();
    /// <summary>
    /// gravityScale is 0 unless gs is given, so a body stays in place by default; the tests pass
    /// 100 for anything that must fall.
    /// </summary>
    public static GameObject Body(GameObject g, float gs = 0) { g.AddComponent<Rigidbody2D>().gravityScale = gs; return g; }
    public static GameObject Trig(GameObject g) { g.GetComponent<Collider2D>().isTrigger = true; return g; }
    public static T Btn<T>(string n, Transform p, float x, float y) where T : Component => Button(n, p, x, y).gameObject.AddComponent<T>();
    public static GameObject Level => GameObject.FindGameObjectWithTag("Level");
    public static GameObject Start(Action<Transform> build) { Kit.Fresh(); Kit.Play(build); return Level; }
    public static void Drag(string n, float dx, float dy) => Commands.Drag(n, dx, dy);
    public static void Tap(string n) => Commands.Tap(n);
    /// <summary>
    /// A restart shows as the held level object comparing equal to null, the Unity way of reading a
    /// destroyed object, while a new Level-tagged object exists.
    /// </summary>
    public static bool Restarted(GameObject old) => old == null && Level != null;
    /// <summary>
    /// At most 900 frames, then the assert, so a condition that never comes fails the test instead
    /// of looping forever.
    /// </summary>
    public static void Until(Func<bool> done) { for (int i = 0; i < 900 && !done(); i++) Frame(); True(done()); }
}

public class ContactTests
{
    [Theory, InlineData("Enemy"), InlineData("Boom")]
    public void LauncherCatchWinsOrRestarts(string prey)
    {
        var old = Start(l =>
        {
            var g = Add<Launcher>("Launcher", l, 0, 0, 10, 10);
            // Turned 180 degrees, the launcher puts Cath, made at y -50 under gan, above itself,
            // on the side of the prey at y 120.
            g.transform.localRotation = Quaternion.Euler(0, 0, 180);
            g.gan = (RectTransform)Make("gan", g.transform, 0, 0, 20, 100).transform;
            Body(Trig(Make("Cath", g.gan, 0, -50, 40, 40, Box, typeof(Cath))));
            Make(prey, l, 0, 120, 40, 40, Box);
        });
        var la = Get<Launcher>("Launcher");
        Run(1.5f);
        // After 1.5 s of its own swing the angle must lie between 129.9 and 135; the swing is then
        // stopped and aimed back at 180, straight at the prey.
        InRange(la.transform.eulerAngles.z, 129.9f, 135);
        la.isRotate = false;
        la.transform.rotation = Quaternion.Euler(0, 0, 180);
        la.FireCath();
        Run(1.3f);
        Equal("Cath", Find(prey).transform.parent.name);
        False(Won);
        // The wait ends on a win or a LeftTip clone. An Enemy must win; a Boom must restart the
        // level after more than 0.45 s and by 0.55 s.
        Until(() => Won || Find("LeftTip(Clone)") != null);
        Equal(prey == "Enemy", Won);
        Run(0.45f);
        False(Restarted(old));
        Run(0.1f);
        Equal(prey == "Boom", Restarted(old));
    }

    [Fact]
    public void DiceCupShakeShowsAWinner()
    {
        Start(l =>
        {
            var pot = Add<DicePot>("Pot", l, 0, -500, 300, 300, I, typeof(Vibrator));
            pot.showDiceArray = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                var d = Add<DiceTemp>("Dice" + i, l, 300 * i - 300, 300, 100, 100, I, typeof(TouchMoveBack), typeof(ClickThis));
                Make("Num", d.transform, 0, 0, 10, 10);
                d.GetComponent<TouchMoveBack>().target = (RectTransform)pot.transform;
                d.diceNumSprite = new Sprite[6];
                pot.showDiceArray[i] = d.gameObject;
            }
        });
        void Shake() { acceleration = new Vector3(0, -1, 2); Frame(); acceleration = new Vector3(0, -1, 0); Frame(); }
        Vector2 start = At("Dice0");
        // Dice0 starts at x -300 (300 * 0 - 300), so a move of 300, -800 takes it to the pot at 0,
        // -500; Dice1 starts at x 0 and needs only -800.
        Drag("Dice0", 300, -800);
        Drag("Dice1", 0, -800);
        Shake();
        Null(Find("Dice0"));
        Drag("Dice2", -300, -800);
        Shake();
        Equal(start, At("Dice0"));
        DiceTemp[] dice = Array.ConvertAll(Get<DicePot>("Pot").showDiceArray, d => d.GetComponent<DiceTemp>());
        // Single demands exactly one winner, and it must show 5 or 6 while the others show 1 to 4.
        DiceTemp win = Single(dice, d => d.isTure);
        foreach (DiceTemp t in dice) InRange(t.num, t.isTure ? 5 : 1, t.isTure ? 6 : 4);
        Tap(Array.Find(dice, d => !d.isTure).name);
        NotNull(Find("LeftTip(Clone)"));
        False(Won);
        Tap(win.name);
        True(Won);
    }

    [Fact]
    public void CutAppleFeedsTheEaterBelow()
    {
        Start(l =>
        {
            Add<ApplePeopleLevel>("Apples", l, 0, 0, 10, 10).count = 2;
            foreach (var (who, y, n) in new[] { ("P", -300, 2), ("Q", -600, 1) })
            {
                var p = Make(who, l, 50, y, 500, 100, I, Box, typeof(TouchMoveBack), typeof(PeopleEat));
                for (int i = 0; i < n; i++) Make(who + i, p.transform, 0, 0, 10, 10).SetActive(false);
            }
            int k = 0;
            // Three lines at x -350, -100 and 200 each hang an apple, A0 to A2, 120 below them;
            // the scissors start to their left at x -480.
            foreach (float x in new[] { -350f, -100f, 200f }) Add<AppleLine>("AppleLine", l, x, 400, 10, 200, Box).apple = Make("A" + k++, l, x, 280, 60, 60, I);
            Make("Scissors", l, -480, 400, 80, 80, I, TM, typeof(ScissorsProp));
        });
        // The three drags go further right each time: first A0 gets a Rigidbody2D, then P0 shows
        // and A1 is gone, then P1 shows, P loses its collider, Q0 stays hidden and only then is
        // the level won.
        Drag("Scissors", 200, 0);
        NotNull(Get<Rigidbody2D>("A0"));
        Drag("Scissors", 430, 0);
        NotNull(Find("P0"));
        Null(Find("A1"));
        False(Won);
        Drag("Scissors", 730, 0);
        NotNull(Find("P1"));
        Null(Get<BoxCollider2D>("P"));
        Null(Find("Q0"));
        True(Won);
    }

    [Fact]
    public void JumpOntoSpikesRestarts()
    {
        var old = Start(l =>
        {
            // The player's bottom (-200 - 50) and the spikes' top (-300 + 50) meet at -250, and
            // Overlaps counts touching edges, so they touch from the first step.
            Make("Spikes", l, 0, -300, 600, 100, Box, Anim, typeof(CiPlatfrom));
            Btn<JumpButton>("JumpBt", l, 300, -700).p = Body(Make("Player", l, 0, -200, 100, 100, Box, Anim), 100).AddComponent<Player>();
        });
        var spikes = Get<Animator>("Spikes");
        Run(1);
        Tap("JumpBt");
        Until(() => spikes.GetBool("isStart"));
        Null(Get<Rigidbody2D>("Player"));
        Run(1.9f);
        False(Restarted(old));
        Run(0.15f);
        True(Restarted(old));
    }

    [Fact]
    public void RubbedCloudTurnsLossToWin()
    {
        var old = Start(l =>
        {
            var p = Body(Trig(Make("Hero", l, -300, -500, 100, 100, I, TM, Box, typeof(WinTrigger), typeof(TriggerLose))));
            p.GetComponent<WinTrigger>().targetName = p.GetComponent<TriggerLose>().targetName = "Goal";
            Make("Goal", l, 300, -500, 100, 100, Box);
            Add<HideChangePlayer>("Cloud", l, 0, 300, 400, 400, I, typeof(TouchMoveHide)).player = p.transform;
        });
        // Rubbing the cloud 300 before reaching the goal restarts; the next two drags act on the
        // rebuilt level, where rubbing 600 makes the goal a win.
        Drag("Cloud", 0, 300);
        Drag("Hero", 600, 0);
        True(Restarted(old));
        Drag("Cloud", 0, 600);
        Drag("Hero", 600, 0);
        True(Won);
    }

    [Fact]
    public void StayWinNeedsContinuousContact()
    {
        Start(l =>
        {
            Add<CollisionTargetStayWin>("Pad", l, 0, -300, 400, 100, Box).stayTime = 1;
            Body(Make("Ball", l, 0, -100, 100, 100, I, TM, Box), 100);
        });
        // The ball's bottom at -150 is 100 above the pad's top at -250; from rest that drop takes
        // about 0.45 s, the square root of 200 / 981.
        Run(1.2f);
        // Lifting the ball breaks the contact; if it then sits 300 up at rest, falling back takes
        // about 0.78 s (the square root of 600 / 981), so one second of stay ends between 1.2 s
        // and 2.2 s.
        Drag("Ball", 0, 300);
        Run(1.2f);
        False(Won);
        Run(1);
        True(Won);
        // The won timer stops: the old pad does not win the restarted level in its last frame.
        GameConrtoller.Instance.ResetGame();
        Frame();
        False(Won);
    }

    [Fact]
    public void WallNearTheLeftEdgeSendsTheRealPlayerInMirrored()
    {
        Start(l =>
        {
            Trig(Make("Wall", l, -530, 400, 40, 400, Box)).tag = "Wall";
            var p = Add<RealPlayer>("Hero", l, -380, 400, 100, 100, I, TM, typeof(TouchMoveEffect), typeof(MoveTargetByTime), Box);
            p.realPlayer = Make("Real", l, 0, 0, 100, 100, typeof(MoveTargetByTime)).transform;
            p.enemy = Make("Enemy", l, 0, -400, 100, 100).transform;
            Body(p.gameObject);
        });
        // The hero's left edge moves from -430 to -530, past the wall's right edge at -510, so the
        // two overlap.
        Drag("Hero", -100, 0);
        Frame();
        Equal(1920 - 1360, At("Real").y, 1);
        InRange(At("Real").x, 1000, 1130);
        Null(Get<TouchMove>("Hero"));
    }

    [Fact]
    public void EatAndEatDeleteCountDown()
    {
        Start(l =>
        {
            Add<FoodCatLevel>("Cats", l, 0, 0, 10, 10).catCount = 3;
            foreach (int x in new[] { -300, 300 }) Trig(Make("Cat", l, x, -700, 200, 100, I, Box, typeof(Eat)));
            foreach (var (x, y) in new[] { (-300, -450), (-300, -250), (300, 700) }) Body(Make("Food", l, x, y, 50, 50, Box), 100);
            Body(Trig(Make("Player", l, 0, 0, 80, 80, I, TM, Box)));
            Trig(Make("Coin", l, 0, 300, 80, 80, Box, typeof(EatDelete)));
        });
        Run(1.2f);
        Equal(2, FoodCatLevel.Instance.catCount);
        Drag("Player", 0, 300);
        Equal(1, FoodCatLevel.Instance.catCount);
        // The last food falls from its bottom at 675 to the cat's top at -650, 1325 in all, about
        // 1.6 s; the win comes after catCount reaches 0, by 0.55 s.
        Until(() => FoodCatLevel.Instance.catCount == 0);
        False(Won);
        Run(0.55f);
        True(Won);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void RaceEndsByTheLineReached(bool winLine)
    {
        var old = Start(l =>
        {
            var race = Add<RunLevel>("Race", l, 0, 0, 10, 10);
            var cat = race.mbjCat = Add<MoveByJump>("Cat", l, -400, -200, 80, 80, Box, Anim, RB);
            var rabbit = race.mbjRabbit = Add<MoveByJump>("Rabbit", l, -400, 200, 80, 80, Box, Anim, RB);
            cat.tag = "Player";
            rabbit.moveSpeed = 600;
            // The 1900-tall End line at x 200 crosses both lanes; the test expects a win when
            // isPlayer is true, and a restart when it is false.
            Trig(Make("End", l, 200, 0, 40, 1900, Box, typeof(RunEnd))).GetComponent<RunEnd>().isPlayer = winLine;
        });
        var cat = Get<MoveByJump>("Cat");
        Get<MoveByJump>("Rabbit").StartMove();
        cat.StartMove();
        Run(1.6f);
        True(cat.enabled);
        Until(() => !cat.enabled);
        Run(1.4f);
        False(Won || Restarted(old));
        Run(0.2f);
        Equal(winLine, Won);
        Equal(!winLine, Restarted(old));
    }

    [Fact]
    public void SlipperHurtsHealingCockroach()
    {
        Start(l =>
        {
            Add<ZhangLang>("ZhangLang", l, 0, 0, 150, 150, I, Box).hpSlider = Add<Slider>("Hp", l, 0, 200, 200, 20);
            Body(Trig(Make("Slipper", l, -400, 0, 100, 100, I, TM, Box, typeof(TuoXie))));
            Body(Trig(Make("Title", l, 400, 0, 100, 100, I, TM, Box)));
        });
        var hp = Get<Slider>("Hp");
        // A slipper hit leaves hp between 0.7 and 0.8; one second after the slipper moves away, hp
        // must be back to 0.95 or more.
        Drag("Slipper", 400, 0);
        InRange(hp.value, 0.7f, 0.8f);
        Drag("Slipper", -400, 0);
        Run(1);
        InRange(hp.value, 0.95f, 1);
        False(Won);
        Drag("Title", -400, 0);
        Run(1);
        Equal(0, hp.value);
        True(Won);
    }

    [Fact]
    public void StoneHeldLongEnoughWins()
    {
        Start(l =>
        {
            Make("Floor", l, 0, -800, 1000, 100, Box);
            Make("Hand", l, 0, -300, 200, 100, I, TM, Box);
            // Body returns the object, so a trigger BoxCollider2D is added beside the solid one
            // from Make; both share one Rigidbody2D, so they never pair with each other.
            Body(Make("Stone", l, 0, -200, 100, 100, Box, typeof(Stone)), 100).AddComponent<BoxCollider2D>().isTrigger = true;
        });
        Run(2);
        // Moving the hand 400 aside drops the stone 500, from -250 to the floor's top at -750, in
        // about 1 s; the win comes after more than 3.5 s and by 4.1 s.
        Drag("Hand", 400, 0);
        Run(3.5f);
        False(Won);
        Run(0.6f);
        True(Won);
    }
}
