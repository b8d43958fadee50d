/*
 * Checks the in-level movement scripts by building small levels in code and driving them with
 * taps, drags, held touches, phone tilts and fixed runs of game time, then reading positions,
 * velocities, rotations and the win flag. Each test sets up its level through Start and gets back
 * a handle on the running game. Durations and speeds are chosen so that the expected distances
 * come out as round numbers. The checks also cover repeated triggers, which must not start a
 * movement twice.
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

public class MotionTests
{
    [Fact]
    public void ButtonsLaunchOnce()
    {
        Start(l =>
        {
            // The floor wins only on contact with "Stone", so the Rock landing on it earlier must
            // not count as a win.
            Add<CollisionWin>("Floor", l, 0, -800, 1000, 100, Box).targetGO = "Stone";
            Body(Make("Rock", l, 300, -600, 80, 80, Box), 100);
            Btn<DownButton>("Drop", l, -300, 600).stone = Make("Stone", l, 0, 0, 100, 100, Box).transform;
            var car = Body(Make("Car", l, -300, 0, 50, 50));
            car.transform.localRotation = Quaternion.Euler(0, 0, 90);
            Btn<StartButton>("Go", l, 300, 600).target = car.GetComponent<Rigidbody2D>();
        });
        var car = Get<Rigidbody2D>("Car");
        // Go is tapped twice with the car turned in between, and the test then expects one exact
        // velocity of (0, 20).
        Tap("Go");
        car.transform.rotation = Quaternion.identity;
        Tap("Go");
        True(car.velocity == new Vector2(0, 20));
        Run(1);
        False(Won);
        // Two taps on Drop must leave exactly one Rigidbody2D on the stone, with the gravity scale
        // of 80 that the button sets.
        Tap("Drop"); Tap("Drop");
        Equal(80, Single(Find("Stone").GetComponents<Rigidbody2D>()).gravityScale);
        Run(1.5f);
        True(Won);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void RabbitDodgesUnlessHeld(bool hold)
    {
        Start(l =>
        {
            var gun = Btn<FireGo>("Fire", l, 0, -700);
            gun.bulletPrefabs = Body(Make("Bullet", null, 0, 0, 20, 20, Box));
            gun.bulletPrefabs.tag = "Bullet";
            gun.fireSpeed = 1000;
            gun.firePoint = Make("Muzzle", gun.transform, 0, 80, 10, 10).transform;
            gun.target = Add<RabitTargetAI>("Rabbit", l, 0, 500, 100, 100, I, Box);
            gun.target.moveSpeed = 240;
            Trig(gun.target.gameObject);
        });
        // Holding a finger on the rabbit before firing is what keeps it from dodging.
        if (hold) Press(1, At("Rabbit"));
        Tap("Fire"); Tap("Fire");
        // After two taps on Fire, only one Rigidbody2D may exist in the scene.
        Single(UnityEngine.Object.FindObjectsOfType<Rigidbody2D>());
        Run(1.5f);
        Equal(hold, Won);
        // A held rabbit stays at x 0. An unheld one ends about 120 units to one side, within 5.
        Equal(hold ? 0 : 120, Math.Abs(Find("Rabbit").transform.localPosition.x), 5.0);
    }

    [Fact]
    public void TrophyTimerAndTimeLimit()
    {
        var old = Start(l =>
        {
            var t = Add<TrophyGame>("Trophy", l, 0, 0, 10, 10);
            t.runBT = Button("Run", l, 0, -600);
            t.catTF = Body(Make("Cat", l, -400, 0, 80, 80)).GetComponent<Rigidbody2D>();
            t.timeText = Label("Time", l, 0, 600, 300, 100, "");
            t.runSpeed = 200;
        });
        float x = At("Cat").x;
        Tap("Run");
        Run(1);
        // runSpeed is 200, yet the test expects only about 100 units of travel in the first
        // second, between 98 and 104.
        InRange(At("Cat").x - x, 98, 104);
        Matches(@"^1\.0\ds$", Get<Text>("Time").text);
        Run(2.7f);
        // The level restarts after between 3.7 and 3.9 seconds of game time, counting the first
        // Run(1).
        False(Restarted(old));
        Run(0.2f);
        True(Restarted(old));
    }

    [Fact]
    public void FlyAndJumpStartOnce()
    {
        Start(l =>
        {
            var fly = Add<PlayerFly>("Bird", l, 0, 300, 80, 80);
            fly.newPlayer = Body(Make("Flyer", l, 0, 300, 80, 80), 10);
            fly.newPlayer.SetActive(false);
            fly.flySpeed = 300;
            Make("Floor", l, 0, -500, 1000, 100, Box);
            Body(Make("Runner", l, -400, -410, 80, 80, Box, Anim, typeof(MoveByJump)), 100);
        });
        var fly = Get<PlayerFly>("Bird");
        fly.Fly();
        // One call to Fly removes the Bird object, and a second call must not fail even though the
        // Bird is gone.
        Null(Find("Bird"));
        Run(0.5f);
        fly.Fly();
        var v = Get<Rigidbody2D>("Flyer").velocity;
        True(v.x == 300 && v.y < 0);
        var run = Get<MoveByJump>("Runner");
        float y = At("Runner").y;
        run.StartMove();
        Run(0.5f);
        // A second StartMove during the first half second must not restart or stack the jump.
        // Height stays at the start until somewhere after 0.5 s, is more than 30 above it at 1.2 s
        // with x speed 150, and is back by 2 s.
        run.StartMove();
        Equal(y, At("Runner").y, 1);
        Run(0.7f);
        True(At("Runner").y > y + 30 && Get<Rigidbody2D>("Runner").velocity.x == 150);
        Run(0.8f);
        Equal(y, At("Runner").y, 1);
    }

    [Fact]
    public void JumpWinsOnStoppedColour()
    {
        Start(l =>
        {
            var g = Add<ColorGrid>("Grid", l, 0, -500, 600, 100, I, Box);
            g.colorArray = new[] { Color.blue, Color.red, Color.green };
            Btn<ColorChangeStop>("Hold", l, 0, 600).target = g;
            var j = Body(Make("Jumper", l, 0, -400, 100, 100, Box), 100);
            j.AddComponent<Jump>().cg = g;
            j.AddComponent<CollisionTargetColorWin>().targetColor = Color.red;
        });
        foreach (bool stop in new[] { false, true })
        {
            // Both rounds wait for red. Only the round that taps Hold to stop the colour cycling
            // is expected to win on landing.
            Until(() => Get<ColorGrid>("Grid").GetColor() == Color.red);
            if (stop) Tap("Hold");
            Get<Jump>("Jumper").JumpThis();
            Run(1);
            Equal(stop, Won);
        }
    }

    [Fact]
    public void PhoneTiltShakeAndTurn()
    {
        Start(l =>
        {
            Add<ShakingCup>("Cup", l, -300, 0, 100, 100).showGo = Make("Dice", l, -300, 0, 50, 50);
            Add<VibratorKey>("KeyBox", l, 0, 300, 100, 100, I, TM, typeof(Vibrator)).keyGO = Make("Key", l, 0, -300, 50, 50);
            Make("Phone", l, 300, 0, 10, 10, typeof(AntiSystem), typeof(AntiWin));
            // GameObject.Find skips inactive objects, so the hidden Dice and Key read as null
            // until a script shows them.
            foreach (var n in new[] { "Dice", "Key" }) l.Find(n).gameObject.SetActive(false);
        });
        void Tilt(float x, float y, float z) { acceleration = new Vector3(x, y, z); Frame(); }
        // A diagonal tilt of 0.7 on each axis must leave the cup in place. A full tilt on x
        // removes it and shows the dice.
        Tilt(0.7f, -0.7f, 0);
        NotNull(Find("Cup"));
        Tilt(1, 0, 0);
        True(Find("Cup") == null && Find("Dice") != null);
        Drag("KeyBox", -100, 0);
        Drag("KeyBox", 100, 0);
        // After drags ending with one to the right, a jolt on z leaves the key hidden. After one
        // more drag to the left, the same jolt shows it.
        Tilt(0, -1, 2); Tilt(0, -1, 0);
        Null(Find("Key"));
        Drag("KeyBox", -100, 0);
        Tilt(0, -1, 2);
        NotNull(Find("Key"));
        // The win needs y tilt above 0.7. A value of 1 is enough.
        Tilt(0, 0.7f, 0);
        False(Won);
        Tilt(0, 1, 0);
        True(Won);
    }

    [Fact]
    public void SceneryMovers()
    {
        Start(l =>
        {
            Make("Fan", l, -300, 600, 100, 100, typeof(DownAnim)).AddComponent<RotateThis>().speed = 90;
            Body(Make("Float", l, 100, -400, 10, 10, typeof(StartDownLine)), 10);
            Body(Make("Cap", l, 300, -400, 10, 10, typeof(StartUpLine)), -10);
            Body(Make("Water", l, 500, -400, 10, 10, typeof(UpLimitLine), typeof(Water92)), -10);
            Make("Runner", l, 0, -700, 10, 10, typeof(MoveTargetByTime));
            Add<Ground>("Ground", l, 0, 800, 10, 10, I).downSprite = new[] { new Sprite("a"), new Sprite("b"), new Sprite("c") };
        });
        string[] n = { "Fan", "Float", "Cap", "Water", "Runner" };
        Vector2[] at = Array.ConvertAll(n, At);
        var fan = Get<DownAnim>("Fan");
        float z = fan.transform.eulerAngles.z;
        int ups = 0;
        Get<UpLimitLine>("Water").UpEvent += () => ups++;
        // SetDown is called twice but moves the fan down 60 only once. Spinning at 90 degrees per
        // second for 1.5 s adds 135 degrees.
        fan.SetDown(0.5f, 60); fan.SetDown(0.5f, 60);
        Get<MoveTargetByTime>("Runner").SetMove(150, at[4] + new Vector2(300, 0));
        Run(1.5f);
        Equal(z + 135, fan.transform.eulerAngles.z, 1);
        Equal(at[0].y - 60, At("Fan").y, 2);
        // Float, Cap and Water keep their starting heights even though they carry gravity bodies.
        for (int i = 1; i < 4; i++) Equal(at[i].y, At(n[i]).y);
        True(ups > 0);
        // At speed 150, 1.5 s moves the runner 225. After another second it stops at the target,
        // 300 from the start, and does not overshoot.
        Equal(at[4].x + 225, At("Runner").x, 1);
        Run(1);
        Equal(at[4].x + 300, At("Runner").x);
        Ground.Instance.Down();
        False(Won);
        // Each of the two Down calls counts toward the win, and only the second one wins.
        Ground.Instance.Down();
        True(Won);
    }

    [Fact]
    public void OrbitAndRollGeometry()
    {
        Start(l =>
        {
            var m = Add<RotationPositionThis>("Moon", l, 400, 400, 10, 10);
            m.middle = Make("Earth", l, 300, 300, 10, 10).transform;
            m.radianSpeed = 60;
            var w = Make("Wheel", l, -300, 0, 100, 100);
            w.AddComponent<MoveAndRotation>().moveSpeed = 60;
            Add<MoveToTarget>("Tag", l, -300, -150, 10, 10).target = w.transform;
        });
        Transform wheel = Find("Wheel").transform;
        float x = wheel.position.x, z = wheel.eulerAngles.z;
        Run(1.5f);
        Equal(x + 90, wheel.position.x, 1);
        // 60 per second over 1.5 s moves the wheel 90. Rolling turns it by 90 / (2π·50)·360, about
        // 103 degrees, since its radius is half its width of 100.
        Equal(90 / (50 * 2 * Math.PI) * 360, wheel.eulerAngles.z - z, 0);
        Equal(new Vector2(0, -150), At("Tag") - At("Wheel"));
        Vector2 moon = At("Moon") - At("Earth");
        // The moon starts at (100, 100) from Earth. It must keep that distance of about 141.42 and
        // end about 91 degrees clockwise of its start.
        Equal(141.42, moon.magnitude, 0.5);
        Equal(-91, Vector2.SignedAngle(new Vector2(100, 100), moon), 1.5);
    }
}
