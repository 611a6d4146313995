/*
 * Checks how the T-Rex answers the pointer and how level props react when it touches them, passes
 * them or clicks them. Contact is made by sending Unity messages such as OnCollisionEnter2D,
 * OnTriggerStay2D or OnPress directly, or through Enter and Exit, so each test chooses which
 * collider touches what and when. Time moves only through Run, and asserts sit just before and
 * after each expected change. Played counts each named sound, so a repeated sound shows up as a
 * higher count.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void ThePointerRunsTheTRexThatWayAndLetGoItStands()
    {
        T_RexControl rex = Scenes.TRex(0);
        // As the asserts show, Hold(900) runs the T-Rex toward positive x and Hold(100) toward
        // negative x. A localScale.x of 1 or -1 records which way it faces.
        Hold(900);
        Run(0.5f);
        Assert.True(rex.transform.position.x > 1.5f);
        Assert.Equal(1, rex.transform.localScale.x);
        Hold(100);
        Run(1f);
        Assert.True(rex.transform.position.x < 0);
        Assert.Equal(-1, rex.transform.localScale.x);
        // Button 0 is released here. After 0.1 seconds to settle, x must stay fixed for the next
        // 0.5 seconds.
        Input.mouseButtons[0] = false;
        Run(0.1f);
        float x = rex.transform.position.x;
        Run(0.5f);
        Assert.Equal(x, rex.transform.position.x);
        Assert.Equal("huxi", rex._sA.AnimationName);
    }

    [Theory]
    [InlineData(T_RexControl.ControlMode.SystemControl)]
    [InlineData(T_RexControl.ControlMode.LoseControl)]
    public void ThePointerDoesNothingOutOfPlayerControl(T_RexControl.ControlMode mode)
    {
        T_RexControl rex = Scenes.TRex(0);
        // The mode is forced before any Run, so the held pointer meets SystemControl or
        // LoseControl from the first frame. An x still at 0 and the Idle state show that the
        // pointer was ignored.
        rex._controlMode = mode;
        Hold(900);
        Run(0.5f);
        Assert.Equal(0, rex.transform.position.x);
        Assert.Equal(T_RexControl.PlayerState.Idle, rex._playerState);
    }

    [Fact]
    public void TheCameraFollowsItsTargetInsideItsBorders()
    {
        GameObject target = Make("target", null, 3, 0);
        FollowTarget camera = Scenes.MainCamera(target.transform);
        // The first result, (5,1,-10), lies inside the borders. The later targets are far outside
        // them, so the camera is pinned first to maxBorder (10,3) and then to minBorder (-5,-2),
        // with z kept at -10 throughout.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.borderLimit = true;
        camera.minBorder = new Vector2(-5, -2);
        camera.maxBorder = new Vector2(10, 3);
        Run(0.02f);
        Assert.Equal(new Vector3(5, 1, -10), camera.transform.position);
        target.transform.position = new Vector3(20, 10);
        Run(0.02f);
        Assert.Equal(new Vector3(10, 3, -10), camera.transform.position);
        target.transform.position = new Vector3(-20, -10);
        Run(0.02f);
        Assert.Equal(new Vector3(-5, -2, -10), camera.transform.position);
    }

    [Theory]
    [InlineData(Cloud.MoveDirection.Left, -1)]
    [InlineData(Cloud.MoveDirection.Right, 1)]
    public void CloudsDriftAndWrapRound(Cloud.MoveDirection direction, int sign)
    {
        Cloud cloud = Make("cloud").AddComponent<Cloud>();
        cloud._moveDirection = direction;
        // At speed 10 the cloud covers about 10 units in one second toward the sign of its
        // direction. Drifting 1.1 seconds more would bring it near 21, so finding it between -19
        // and -20 (times the sign) shows that it wrapped round.
        cloud.speed = 10;
        Run(1f);
        Assert.InRange(cloud.transform.position.x * sign, 9.5f, 10f);
        Run(1.1f);
        Assert.InRange(cloud.transform.position.x * sign, -20f, -19f);
    }

    [Fact]
    public void AStarShinesWhenSeenAndGoesWhenTouched()
    {
        T_RexControl rex = Scenes.TRex(0);
        GameObject star = Collider("star");
        // The Animator starts disabled, so the assert after OnBecameVisible shows that Star turned
        // it on.
        star.AddComponent<Animator>().enabled = false;
        star.AddComponent<Star>();
        Run(0.02f);
        star.SendMessage("OnBecameVisible");
        Assert.True(star.GetComponent<Animator>().enabled);
        // A touch from a plain stone leaves the star's collider on. Only the T-Rex's Head child
        // collects the star, which plays coin_magic once, and the star is destroyed within about a
        // second.
        Enter(star, Collider("stone").collider2D);
        Assert.True(star.collider2D.enabled);
        Enter(star, rex.transform.FindChild("Head").collider2D);
        Assert.False(star.collider2D.enabled);
        Assert.Equal(1, Played("coin_magic"));
        Run(1.02f);
        Assert.True(star == null);
    }

    [Fact]
    public void ABubblePopsAndFireworksGoOffWhenTouched()
    {
        T_RexControl rex = Scenes.TRex(0);
        POP bubble = Collider("bubble").AddComponent<POP>();
        bubble.pop = Make("pop");
        bubble.pop.AddComponent<Animator>().enabled = false;
        Fireworks fireworks = Collider("fireworks").AddComponent<Fireworks>();
        fireworks._particle = Make("particle").AddComponent<ParticleSystem>();
        Run(0.02f);
        // The bubble is touched by the Body child of the T-Rex, while the fireworks are touched by
        // its root collider.
        Enter(bubble.gameObject, rex.transform.FindChild("Body").collider2D);
        Assert.False(bubble.collider2D.enabled);
        Assert.True(bubble.pop.GetComponent<Animator>().enabled);
        Assert.Equal(1, Played("big_bubble_pop"));
        Enter(fireworks.gameObject, rex.collider2D);
        Assert.True(fireworks._particle.isPlaying);
        Assert.Equal(1, Played("fireworks_"));
    }

    [Fact]
    public void AJumpBoxJumpsTheTRexOnlyWhenItRunsIntoItTheBoxsWay()
    {
        T_RexControl rex = Scenes.TRex(0);
        PlayerJump box = Collider("box").AddComponent<PlayerJump>();
        box.velocity = new Vector2(2, 6);
        box.time = 0.5f;
        // The T-Rex first runs toward negative x into the box, and its state stays Moving. The
        // same contact while it runs toward positive x makes it jump, so the box reacts in one
        // direction only.
        Hold(100);
        Run(0.1f);
        Enter(box.gameObject, rex.collider2D);
        Assert.Equal(T_RexControl.PlayerState.Moving, rex._playerState);
        Hold(900);
        Run(0.1f);
        Enter(box.gameObject, rex.collider2D);
        Run(0.02f);
        Assert.Equal(T_RexControl.PlayerState.Jump, rex._playerState);
        // The jump sets the velocity to exactly box.velocity. After box.time, 0.5 seconds, the
        // state is Moving again.
        Assert.Equal(new Vector2(2, 6), rex.rigidbody2D.velocity);
        Assert.Equal("tiao", rex._sA.AnimationName);
        Run(0.5f);
        Assert.Equal(T_RexControl.PlayerState.Moving, rex._playerState);
    }

    [Fact]
    public void ARoadBlockIsNudgedThenKnockedAwayAndHidden()
    {
        T_RexControl rex = Scenes.TRex(0);
        GameObject block = Collider("block");
        block.AddComponent<Rigidbody2D>();
        block.AddComponent<RoadBlock>();
        Hold(900);
        Run(0.1f);
        // The first hit knocks the block up and toward positive x but keeps its collider on, and
        // the second hit turns the collider off. Each hit plays bone_touch, giving a count of 2.
        // The block stays active until sometime between 2.9 and 3.1 seconds later.
        block.SendMessage("OnCollisionEnter2D", new Collision2D(rex.gameObject));
        Assert.True(block.rigidbody2D.velocity.x > 0 && block.rigidbody2D.velocity.y > 0);
        Assert.True(block.collider2D.enabled);
        block.SendMessage("OnCollisionEnter2D", new Collision2D(rex.gameObject));
        Assert.False(block.collider2D.enabled);
        Assert.Equal(2, Played("bone_touch"));
        Run(2.9f);
        Assert.True(block.activeSelf);
        Run(0.2f);
        Assert.False(block.activeSelf);
    }

    [Fact]
    public void ARockerBarSwaysTheWayThePlayerPasses()
    {
        T_RexControl rex = Scenes.TRex(0);
        RockerBar rocker = Collider("rocker").AddComponent<RockerBar>();
        rocker.m_bar = Make("bar");
        Hold(900);
        Run(0.1f);
        // Leaving the rocker while running toward positive x tilts the bar to 60 degrees within
        // 0.12 seconds. Leaving it the other way reaches 120 only after a further 0.1 seconds, so
        // this sway is gradual.
        Exit(rocker.gameObject, rex.collider2D);
        Run(0.12f);
        Assert.Equal(60, rocker.m_bar.transform.localRotation.eulerAngles.z);
        Hold(100);
        Run(0.1f);
        Exit(rocker.gameObject, rex.collider2D);
        Run(0.12f);
        Assert.NotEqual(120, rocker.m_bar.transform.localRotation.eulerAngles.z);
        Run(0.1f);
        Near(120, rocker.m_bar.transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void ARollingStoneSoundsOnceOnHittingTheGround()
    {
        RollStone stone = Collider("stone").AddComponent<RollStone>();
        stone.pit = Collider("pit");
        Run(0.02f);
        // The Wall hit plays nothing, and the second Di hit does not play the sound again, so the
        // count stays at 1.
        stone.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Make("Wall")));
        stone.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Make("Di")));
        stone.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Make("Di")));
        Assert.Equal(1, Played("rolling_stone_down"));
    }

    [Fact]
    public void ALiftBridgeCarriesTheTRexUpAndDownOverItsLadder()
    {
        T_RexControl rex = Scenes.TRex(0);
        RiseandfallBridge lift = Make("lift").AddComponent<RiseandfallBridge>();
        lift.board = Make("board", lift.transform);
        lift.floor = Make("floor", lift.transform);
        lift.up_Trigger = Make("up");
        lift.down_Trigger = Make("down");
        lift.fNum = 2;
        // Each slot of the lift's own bar array gets a child object. The asserts below read bars
        // 0, 1 and 7.
        for (int i = 0; i < lift.bar.Length; i++) lift.bar[i] = Make("bar" + i, lift.transform);
        Run(0.02f);
        // Standing in up_Trigger puts the T-Rex under SystemControl. After 2.04 seconds it is near
        // y 9.5, has no parent and is back under player control.
        lift.up_Trigger.SendMessage("OnTriggerStay2D", rex.collider2D);
        Assert.Equal(T_RexControl.ControlMode.SystemControl, rex._controlMode);
        Run(2.04f);
        Near(9.5f, rex.transform.position.y);
        Assert.Null(rex.transform.parent);
        Assert.Equal(T_RexControl.ControlMode.PlayerControl, rex._controlMode);
        Assert.InRange(lift.bar[0].transform.position.y, 8f, 8.5f);
        Assert.Equal(lift.bar[0].transform.position.y, lift.bar[1].transform.position.y);
        Assert.InRange(lift.bar[7].transform.position.y, 1f, 1.5f);
        // Bars 0 and 1 are at the same height, and their z rotations mirror each other.
        Assert.Equal(-lift.bar[1].transform.rotation.eulerAngles.z, lift.bar[0].transform.rotation.eulerAngles.z);
        lift.down_Trigger.SendMessage("OnTriggerStay2D", rex.collider2D);
        Run(2.04f);
        Near(0, rex.transform.position.y);
        Assert.InRange(lift.bar[0].transform.position.y, 0f, 0.2f);
        // The trip up and the trip down each play bridge_change once.
        Assert.Equal(2, Played("bridge_change"));
    }

    [Theory]
    [InlineData(0, 9.3f, 1)]
    [InlineData(25, 20.6f, -1)]
    [InlineData(14, 9.3f, 1)]
    public void AClickedMeatIsWalkedToAndEaten(float start, float eatAt, float facing)
    {
        T_RexControl rex = Scenes.TRex(start);
        Meat meat = Scenes.Meat(15);
        Run(0.02f);
        // MeatShow(true) runs as a coroutine on the meat. About a second later the meat's sprite
        // sorting order is 31.
        meat.StartCoroutine(meat.MeatShow(true));
        Run(1.02f);
        Assert.Equal(31, meat.m_Meat.GetComponent<SpriteRenderer>().sortingOrder);
        meat.m_Meat.SendMessage("OnPress", true);
        Assert.Equal(T_RexControl.ControlMode.SystemControl, rex._controlMode);
        // Waits up to 500 steps of 0.02 seconds for the Eat state, so the walk can take a
        // different time for each start without a fixed wait.
        for (int i = 0; i < 500 && rex._playerState != T_RexControl.PlayerState.Eat; i++) Run(0.02f);
        Assert.Equal("chi", rex._sA.AnimationName);
        // With the meat from Scenes.Meat(15), a T-Rex starting at 0 or 14 eats at 9.3 facing 1,
        // and one starting at 25 eats at 20.6 facing -1. Only the start at 14 plays dinosaur_oh_.
        Assert.Equal(new Vector3(eatAt, 0), rex.transform.position);
        Assert.Equal(facing, rex.transform.localScale.x);
        Assert.Equal(start == 14 ? 1 : 0, Played("dinosaur_oh_"));
        // After 1.8 seconds of eating, the meat is destroyed, dinosaur_eat_ has played once, and
        // both player control and huxi are back.
        Run(1.8f);
        Assert.True(meat == null);
        Assert.Equal(1, Played("dinosaur_eat_"));
        Assert.Equal(T_RexControl.ControlMode.PlayerControl, rex._controlMode);
        Assert.Equal("huxi", rex._sA.AnimationName);
    }
}
