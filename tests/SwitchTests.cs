/*
 * Checks the rocker-bar switch and what it opens: three kinds of cage, a sluice, and the dinosaurs
 * that the cages release. Dinosaur and Switch build the shared fixtures. Switch also stores the
 * T-Rex and the camera in the fields that Pull reads, so Switch must run before Pull. Pull covers
 * the sequence every target shares: the press, the walk, the pull, then a set time for the target
 * to open. Each test then checks its own target's end state and sounds.
 */
using UnityEngine;
using Xunit;

public class SwitchTests : GameTest
{
    T_RexControl rex;
    FollowTarget camera;

    /// <summary>
    /// Builds the dinosaur under a fresh cage object, so that Escape can be seen to clear its
    /// parent. Its particle object starts hidden, it has one howl sound, and its howlDelay is 0.3
    /// seconds.
    /// </summary>
    static DinosaurAI Dinosaur(DinosaurAI.DinosaurKind kind = DinosaurAI.DinosaurKind.Protoceratops)
    {
        DinosaurAI dinosaur = Make("dinosaur", Make("cage").transform).AddComponent<DinosaurAI>();
        dinosaur.gameObject.AddComponent<Rigidbody2D>();
        dinosaur._dinosaurKind = kind;
        dinosaur._sA = Scenes.Skeleton("skeleton", dinosaur.transform);
        dinosaur._dAnimation = new DinosaurAnimation { idle_1 = "idle_1", idle_2 = "idle_2", idle_3 = "idle_3", howl = "howl", run = "run", runPrepare = "runPrepare" };
        dinosaur.howlTrigger = Make("howlTrigger");
        dinosaur.m_Particle = Make("particle");
        dinosaur.m_Particle.SetActive(false);
        dinosaur.howlVoice = new[] { "dinosaur_howl" };
        dinosaur.howlDelay = 0.3f;
        return dinosaur;
    }

    Switch_RockerBar Switch(Switch_RockerBar.SwitchType type, Component target, float start = 0)
    {
        rex = Scenes.TRex(start);
        camera = Scenes.MainCamera(rex.transform);
        // The switch gets its own Collider2D, so the press can be seen by that collider turning
        // off. m_cage points at the target component's object.
        Switch_RockerBar rocker = Make("switch", null, 10, 1).AddComponent<Switch_RockerBar>();
        rocker.gameObject.AddComponent<Collider2D>();
        rocker._switchType = type;
        rocker.bar = Make("bar", rocker.transform);
        rocker.m_cage = target.gameObject;
        return rocker;
    }

    // The T-Rex walks to the switch, pulls it, and gets control back once its target is open.
    void Pull(Switch_RockerBar rocker, float seconds)
    {
        Run(0.02f);
        rocker.gameObject.SendMessage("OnPress", true);
        // The press turns off the switch's collider and takes control away at once. Within 0.1
        // seconds the bar's x scale is near 1.2.
        Assert.False(rocker.collider2D.enabled);
        Assert.Equal(T_RexControl.ControlMode.SystemControl, rex._controlMode);
        Run(0.1f);
        Near(1.2f, rocker.bar.transform.localScale.x);
        // Waits up to 500 steps for OpenSwitch, then one more second. The pull ends with the T-Rex
        // at (3.7,0) facing 1, whatever its start.
        for (int i = 0; i < 500 && rex._playerState != T_RexControl.PlayerState.OpenSwitch; i++) Run(0.02f);
        Run(1f);
        Assert.Equal("ladongyaogan1", rex._sA.AnimationName);
        Near(new Vector3(3.7f, 0), rex.transform.position);
        Assert.Equal(1, rex.transform.localScale.x);
        // seconds is how long this target takes to open. After it, the bar rests at 30 degrees
        // with unit scale, and physics, camera follow, control and huxi are all restored.
        Run(seconds);
        Assert.Equal(30, rocker.bar.transform.localRotation.eulerAngles.z);
        Assert.Equal(Vector3.one, rocker.bar.transform.localScale);
        Assert.Equal(T_RexControl.ControlMode.PlayerControl, rex._controlMode);
        Assert.Equal("huxi", rex._sA.AnimationName);
        Assert.False(rex.rigidbody2D.isKinematic);
        Assert.True(camera.isFollow);
    }

    [Fact]
    public void TheSwitchOpensTheOrangeCage()
    {
        Cage_Orange cage = Make("cage").AddComponent<Cage_Orange>();
        cage.m_LeftDoor = Make("left");
        cage.m_RightDoor = Make("right");
        cage.m_Collder = Collider("wall");
        cage._barSwitch = Switch(Switch_RockerBar.SwitchType.Cage_Oranger, cage);
        Pull(cage._barSwitch, 3.5f);
        Assert.False(cage.m_Collder.activeSelf);
        Assert.Equal(-170, cage.m_LeftDoor.transform.localRotation.eulerAngles.z);
        Assert.Equal(1, Played("metal_door_open_2"));
    }

    [Fact]
    public void TheSwitchDropsThePurpleCageAndItsDinosaurEscapes()
    {
        Cage_PurpleOrCyan cage = Make("cage").AddComponent<Cage_PurpleOrCyan>();
        cage.cage = Make("body", cage.transform, 0, 3);
        cage.rope = Make("rope");
        cage.door = Make("door");
        cage.door.AddComponent<Rigidbody2D>().isKinematic = true;
        cage._dinosaurAI = Dinosaur();
        cage._barSwitch = Switch(Switch_RockerBar.SwitchType.Cage_PurpleOrCyan, cage);
        // The 10.8 seconds cover dropping the cage body, stretching the rope to 7.5, pushing the
        // door toward positive x and destroying the escaped dinosaur.
        Pull(cage._barSwitch, 10.8f);
        Assert.Equal(new Vector3(0, -1.95f), cage.cage.transform.localPosition);
        Assert.Equal(7.5f, cage.rope.transform.localScale.y);
        Assert.True(cage.door.transform.position.x > 0);
        Assert.True(cage._dinosaurAI == null);
        Assert.Equal(1, Played("milestone_1"));
        Assert.Equal(1, Played("tyrannosaurus_roar_1"));
    }

    [Fact]
    public void TheSwitchOpensTheLightBlueCageAndItsDinosaursEscape()
    {
        Cage_LightBlue cage = Make("cage").AddComponent<Cage_LightBlue>();
        cage.door = new GameObject[6];
        for (int i = 0; i < 6; i++) cage.door[i] = Make("door" + i);
        // Door 2 starts at zero scale, so the later assert shows that the opening grew it to one.
        cage.door[2].transform.localScale = Vector3.zero;
        cage._dinosaurAI = new[] { Dinosaur(), Dinosaur(DinosaurAI.DinosaurKind.Pterosauria) };
        cage._barSwitch = Switch(Switch_RockerBar.SwitchType.Cage_LightBlue, cage);
        Pull(cage._barSwitch, 9f);
        Assert.Equal(80, cage.door[0].transform.localRotation.eulerAngles.z);
        Assert.Equal(Vector3.one, cage.door[2].transform.localScale);
        Assert.Equal(new Vector3(0, -1), cage.door[5].transform.localPosition);
        Assert.All(cage._dinosaurAI, d => Assert.False(d.gameObject.activeSelf));
        // milestone_1 counts 2 here, with two dinosaurs, against 1 for the purple cage and its
        // single dinosaur.
        Assert.Equal(2, Played("milestone_1"));
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(8, 1)]
    [InlineData(20, 0)]
    public void TheSwitchOpensTheSluiceWhereverTheTRexStarts(float start, int oh)
    {
        Sluice sluice = Make("sluice").AddComponent<Sluice>();
        sluice.barDoor = Make("barDoor");
        sluice.m_Collder = Collider("wall");
        // Starts at 0, 8 and 20 test the walk to the switch from different places. Only the start
        // at 8 plays dinosaur_oh_.
        sluice._barSwitch = Switch(Switch_RockerBar.SwitchType.Sluice, sluice, start);
        Pull(sluice._barSwitch, 1.2f);
        Assert.False(sluice.m_Collder.activeSelf);
        Assert.Equal(new Vector3(0, 4.5f), sluice.barDoor.transform.localPosition);
        Assert.Equal(oh, Played("dinosaur_oh_"));
    }

    [Fact]
    public void ADinosaurIdlesWhileSeenAndHowlsWhileThePlayerIsNear()
    {
        rex = Scenes.TRex(0);
        DinosaurAI dinosaur = Dinosaur();
        Run(0.02f);
        dinosaur._sA.gameObject.SendMessage("OnBecameVisible");
        Run(0.02f);
        Assert.True(dinosaur._sA.enabled);
        Assert.StartsWith("idle_", dinosaur._sA.AnimationName);
        // Entering howlTrigger gives a howl after howlDelay, 0.3 seconds, so the check comes at
        // 0.32. After leaving, 7.1 seconds pass with no second howl.
        Enter(dinosaur.howlTrigger, rex.collider2D);
        Run(0.32f);
        Assert.Equal("howl", dinosaur._sA.AnimationName);
        Assert.Equal(1, Played("dinosaur_howl"));
        Exit(dinosaur.howlTrigger, rex.collider2D);
        Run(7.1f);
        Assert.Equal(1, Played("dinosaur_howl"));
        dinosaur._sA.gameObject.SendMessage("OnBecameInvisible");
        // OnBecameInvisible disables the skeleton at once, with no Run needed.
        Assert.False(dinosaur._sA.enabled);
    }

    [Theory]
    [InlineData(DinosaurAI.DinosaurKind.Protoceratops, 4, 0, 4, 0)]
    [InlineData(DinosaurAI.DinosaurKind.Pterosauria, -3, 2, -5, 4)]
    public void ADinosaurHowlsHappilyAndEscapes(DinosaurAI.DinosaurKind kind, float x, float y, float laterX, float laterY)
    {
        DinosaurAI dinosaur = Dinosaur(kind);
        Run(0.02f);
        // HappyHowl shows the particle and starts the howl animation at once, but its sound plays
        // only after howlDelay.
        dinosaur.HappyHowl();
        Assert.True(dinosaur.m_Particle.activeSelf);
        Assert.Equal("howl", dinosaur._sA.AnimationName);
        Run(0.32f);
        Assert.Equal(1, Played("dinosaur_howl"));
        dinosaur.Escape();
        Assert.Null(dinosaur.transform.parent);
        Run(0.02f);
        // Escape clears the parent. A Protoceratops keeps a steady velocity of (4,0). A
        // Pterosauria starts at (-3,2), is at (-5,4) 0.6 seconds later, and is the only kind that
        // plays the wing loop.
        Assert.Equal(new Vector2(x, y), dinosaur.rigidbody2D.velocity);
        Run(0.6f);
        Assert.Equal(new Vector2(laterX, laterY), dinosaur.rigidbody2D.velocity);
        // Multiplying by x lets one check serve both directions: with x at 4 the position must be
        // above 0.5, and with x at -3 it must be below about -0.67.
        Assert.True(dinosaur.transform.position.x * x > 2);
        Assert.Equal(kind == DinosaurAI.DinosaurKind.Pterosauria ? 1 : 0, Played("petrosaurs_wing_loop"));
    }
}
