/*
 * Each test builds one level object from bare GameObjects, steps the world with Run, touches its
 * triggers with the T-Rex's colliders through Enter and Exit, and checks positions, angles,
 * control mode, animation names and printed sound lines. Moving and Rope give parts tweens with
 * known lengths and end values, so rides can be timed. Ride checks that the T-Rex is carried under
 * SystemControl and let go at the end.
 */
using UnityEngine;
using Xunit;

public class BridgeTests : GameTest
{
    readonly T_RexControl rex;

    public BridgeTests() { rex = Scenes.TRex(0); }

    static GameObject Moving(string name, float duration, float x, float y)
    {
        GameObject go = Make(name);
        // A ride on this part is then expected to last duration seconds and end at (x, y).
        Scenes.Tween<TweenPosition>(go, duration).to = new Vector3(x, y);
        return go;
    }

    static GameObject Rope(string name)
    {
        GameObject go = Make(name);
        Scenes.Tween<TweenScale>(go, 1f).to = new Vector3(1, 3, 1);
        return go;
    }

    // The T-Rex is carried, held by the system until the ride ends.
    void Ride(float seconds, float x, float y)
    {
        Assert.Equal(T_RexControl.ControlMode.SystemControl, rex._controlMode);
        Assert.NotNull(rex.transform.parent);
        // The extra 0.02 s runs just past the ride's end, so the release has happened before the
        // checks.
        Run(seconds + 0.02f);
        // Near compares x and y only, within 0.01.
        Near(new Vector3(x, y), rex.transform.position);
        Assert.Null(rex.transform.parent);
        Assert.Equal(T_RexControl.ControlMode.PlayerControl, rex._controlMode);
    }

    [Fact]
    public void TheGearBridgeLiftsThePlayerTurningItsGearsAndComesBack()
    {
        Bridge_Gear gear = Make("gear").AddComponent<Bridge_Gear>();
        gear.bigGear = Make("big");
        gear.smallGear = Make("small");
        gear.smallGearb = Make("smallb");
        gear.bridge = Moving("bridge", 4, 0, 5);
        gear.rope = Rope("rope");
        gear.leftTrigger = Collider("left");
        gear.leftTrigger.collider2D.enabled = false;
        gear.rightTrigger = Make("right");
        // One short step first, so the parts have started before any trigger is touched.
        Run(0.02f);
        Enter(gear.rightTrigger, rex.collider2D);
        Assert.True(gear.leftTrigger.collider2D.enabled);
        Run(1f);
        // After one second the big gear is at 50 degrees and the small gears at 100 and -100:
        // twice the big gear's turn, the second small gear turning the other way.
        Near(50, gear.bigGear.transform.localRotation.eulerAngles.z);
        Near(100, gear.smallGear.transform.localRotation.eulerAngles.z);
        Near(-100, gear.smallGearb.transform.localRotation.eulerAngles.z);
        // The ride takes the remaining 3 s of the 4 s bridge tween.
        Ride(3f, 0, 5);
        Assert.Equal(3, gear.rope.transform.localScale.y);
        float turned = gear.bigGear.transform.localRotation.eulerAngles.z;
        // At the top the gears must stand still.
        Run(0.5f);
        Assert.Equal(turned, gear.bigGear.transform.localRotation.eulerAngles.z);
        Exit(gear.bridge, rex.collider2D);
        Assert.False(gear.leftTrigger.collider2D.enabled);
        // The 4 s return plus a margin brings the bridge and the big gear back to zero.
        Run(4.1f);
        Assert.Equal(Vector3.zero, gear.bridge.transform.localPosition);
        Near(0, gear.bigGear.transform.localRotation.eulerAngles.z);
        // Two moves, so two starts and two stops of the gear loop.
        Assert.Equal(2, Played("small_gear_loop"));
        Assert.Equal(2, Played("small_gear_loop", "stop"));
    }

    [Fact]
    public void TheHangingLaddersCarryThePlayerUpAndDown()
    {
        Bridge_Hang hang = Make("hang").AddComponent<Bridge_Hang>();
        hang.smallBridge = Moving("small", 3, 0, 4);
        hang.smallRope = Rope("smallRope");
        hang.bigBridge = Moving("big", 5, 0, 8);
        hang.bigRope = Rope("bigRope");
        hang.bigPoint = Moving("point", 5, 2, 0);
        hang.sLTrigger = Make("sl");
        hang.sRTrigger = Make("sr");
        hang.bLTrigger = Make("bl");
        hang.bRTrigger = Make("br");
        Run(0.02f);
        Enter(hang.sRTrigger, rex.collider2D);
        Ride(3, 0, 4);
        Enter(hang.sLTrigger, rex.collider2D);
        Ride(3, 0, 0);
        Enter(hang.bRTrigger, rex.collider2D);
        Ride(5, 0, 8);
        // The point rides with the big ladder, out to (2, 0) at the top and back below.
        Assert.Equal(new Vector3(2, 0), hang.bigPoint.transform.localPosition);
        Enter(hang.bLTrigger, rex.collider2D);
        Ride(5, 0, 0);
        Assert.Equal(Vector3.zero, hang.bigPoint.transform.localPosition);
        // One end sound for each of the four rides.
        Assert.Equal(4, Played("machine-move-end"));
    }

    [Fact]
    public void TheMetalBridgeGoesUpAndDownAndItsJumpsFollow()
    {
        Bridge_Metal metal = Make("metal").AddComponent<Bridge_Metal>();
        metal.m_Bridge = Make("bridge");
        metal.upTrigger = Make("up");
        metal.downTrigger = Make("down");
        metal.positionY = 6;
        metal.jumpT = new[] { Make("jump") };
        Run(0.02f);
        Enter(metal.upTrigger, rex.collider2D);
        // The jump objects are off while the bridge is up, and exiting the down trigger turns them
        // back on.
        Assert.False(metal.jumpT[0].activeSelf);
        Ride(2.5f, 0, 6);
        Exit(metal.downTrigger, rex.collider2D);
        Assert.True(metal.jumpT[0].activeSelf);
        Run(2.52f);
        Assert.Equal(Vector3.zero, metal.m_Bridge.transform.localPosition);
    }

    [Fact]
    public void AHeadButtKnocksAndTheRollBridgesTurnOpenOneByOne()
    {
        Bridge_Roll roll = Make("roll").AddComponent<Bridge_Roll>();
        roll.m_Trigger = Collider("dirt");
        roll.m_bridge = new[] { Make("b0"), Make("b1"), Make("b2") };
        roll.m_angle = new[] { 90, -90, 45 };
        Run(0.02f);
        Enter(roll.m_Trigger, rex.collider2D);
        // The body collider does not trip the dirt; only the child named Head disables it and
        // starts the knock.
        Assert.True(roll.m_Trigger.collider2D.enabled);
        Enter(roll.m_Trigger, rex.transform.FindChild("Head").collider2D);
        Assert.False(roll.m_Trigger.collider2D.enabled);
        Assert.Equal(T_RexControl.ControlMode.SystemControl, rex._controlMode);
        Assert.Equal("zhuangji", rex._sA.AnimationName);
        // After the 1 s knock the first bridge is fully at 90, the second has only begun toward
        // -90, and control is back with the player.
        Run(1.02f);
        Assert.Equal(90, roll.m_bridge[0].transform.localRotation.eulerAngles.z);
        Assert.InRange(roll.m_bridge[1].transform.localRotation.eulerAngles.z, -10, 0);
        Assert.Equal(T_RexControl.ControlMode.PlayerControl, rex._controlMode);
        Run(1.02f);
        // One switch sound per bridge.
        Assert.Equal(45, roll.m_bridge[2].transform.localRotation.eulerAngles.z);
        Assert.Equal(3, Played("switch_plastic"));
    }

    [Fact]
    public void TheSlidingBridgeCarriesThePlayerBothWays()
    {
        Bridge_Sliding sliding = Make("sliding").AddComponent<Bridge_Sliding>();
        sliding.m_Bridge = Moving("bridge", 3.5f, 10, 0);
        sliding.leftTrigger = Make("left");
        sliding.rightTrigger = Make("right");
        Run(0.02f);
        Enter(sliding.rightTrigger, rex.collider2D);
        Ride(3.5f, 10, 0);
        Enter(sliding.leftTrigger, rex.collider2D);
        Ride(3.5f, 0, 0);
        Assert.Equal(2, Played("machine-move-end"));
    }

    [Fact]
    public void LandingOnTheLogBridgeFromAJumpSplashes()
    {
        Bridge_Water water = Make("water").AddComponent<Bridge_Water>();
        water.bridge = Collider("log", water.transform);
        water.bridge.transform.localPosition = new Vector3(1, 2, 3);
        water.terrainC = new[] { Collider("bank").collider2D };
        Run(0.02f);
        // The first step keeps only the log's y: (1, 2, 3) becomes (0, 2, 0).
        Assert.Equal(new Vector3(0, 2, 0), water.bridge.transform.localPosition);
        // A contact while not jumping must not play the landing sound, so the count of 1 comes
        // from the contact during PlayerJump.
        water.bridge.SendMessage("OnCollisionEnter2D", new Collision2D(rex.gameObject));
        rex.StartCoroutine(rex.PlayerJump(new Vector2(0, 5), 1));
        water.bridge.SendMessage("OnCollisionEnter2D", new Collision2D(rex.gameObject));
        Assert.Equal(1, Played("dinosaur_land_"));
        // The splash follows the landing within 0.12 s.
        Run(0.12f);
        Assert.Equal(1, Played("dinosaue_jump_water"));
    }

    [Fact]
    public void AtTheDestinationTheTRexRunsOnItsOwnHowlsAndTitleLoads()
    {
        Destination end = Make("end").AddComponent<Destination>();
        end.leftTrigger = Make("left");
        end.rightTrigger = Make("right");
        Run(0.02f);
        Enter(end.leftTrigger, rex.collider2D);
        // At runSpeed 4 half a second covers about 2 units, so x past 1.5 shows the system run has
        // begun.
        Run(0.5f);
        Assert.Equal(T_RexControl.ControlMode.SystemControl, rex._controlMode);
        Assert.True(rex.transform.position.x > 1.5f);
        Assert.Equal(1, Played("loop2_funny-story"));
        Enter(end.rightTrigger, rex.collider2D);
        Run(0.1f);
        Assert.Equal("houjiao", rex._sA.AnimationName);
        // The howl leaves the state Idle; OverHowl's 2 s wait is over by the next check, when the
        // T-Rex runs again.
        Assert.Equal(T_RexControl.PlayerState.Idle, rex._playerState);
        Run(2.2f);
        Assert.Equal(T_RexControl.PlayerState.Moving, rex._playerState);
        // The title loads between 2.3 s and 4.2 s after the right trigger.
        Assert.Equal("", Application.loadedLevelName);
        Run(1.9f);
        Assert.Equal("Title", Application.loadedLevelName);
    }
}
