// The host's part: builds in code the objects that the game's scenes would hold,
// as Unity would load them from the scene files.
using Spine.Unity;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The parent is set before the local position, so x and y are relative to it; with no parent
    /// they are world coordinates.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    // A tween set up in the scene, waiting to be played.
    public static T Tween<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.AddComponent<T>();
        tween.duration = duration;
        // Disabled, because UITweener only advances in Update while enabled; PlayForward or
        // PlayReverse turns it on, and the Begin helpers reuse this same component.
        tween.enabled = false;
        return tween;
    }

    public static SkeletonAnimation Skeleton(string name, Transform parent)
    {
        SkeletonAnimation skeleton = Make(name, parent).AddComponent<SkeletonAnimation>();
        // Left disabled, so the engine calls neither its Start nor its Update until something
        // enables it.
        skeleton.enabled = false;
        return skeleton;
    }

    public static Logo Logo()
    {
        Logo logo = Make("Logo").AddComponent<Logo>();
        logo.logo = Make("logo", null, 0, -8);
        return logo;
    }

    public static SelectMap SelectMap()
    {
        SelectMap map = Make("SelectMap").AddComponent<SelectMap>();
        map.passOne = Pass("passOne");
        map.passTwo = Pass("passTwo");
        map.passThree = Pass("passThree");
        map.passFour = Pass("passFour");
        // Three locks for four passes, with none for pass three. The locks and the mask start
        // inactive, so they get no messages until they are turned on.
        map.m_Lock = new[] { Make("lockOne"), Make("lockTwo"), Make("lockFour") };
        map.m_Mask = Make("mask");
        foreach (GameObject go in map.m_Lock) go.SetActive(false);
        map.m_Mask.SetActive(false);
        // A root object of its own, which only holds a reference to the map.
        Make("MS_SelectMap").AddComponent<MS_SelectMap>()._selectMap = map;
        return map;
    }

    static GameObject Pass(string name)
    {
        GameObject pass = Make(name);
        pass.AddComponent<Collider2D>();
        HeadFlag flag = pass.AddComponent<HeadFlag>();
        flag._headAnimationName = new HeadFlagAnimation { show = "show", idle = "idle", wait = new[] { "howl", "blink" } };
        flag.howlVoice = new[] { "dinosaur_howl" };
        flag.buttonAnim = Skeleton("button", pass.transform);
        flag.headAnim = Skeleton("head", pass.transform);
        flag.lockHeadAnim = Skeleton("lockHead", pass.transform);
        return pass;
    }

    // The young T-Rex, with its head, body and mouth.
    public static T_RexControl TRex(float x, float y = 0)
    {
        GameObject rex = Make("T-Rex", null, x, y);
        // The root is tagged Player. The head and body below it carry their own tags and
        // colliders, and EatPosition is an empty marker 1.5 right of and 1 above the rex.
        rex.tag = "Player";
        rex.AddComponent<Rigidbody2D>();
        rex.AddComponent<Collider2D>();
        Make("Head", rex.transform, 1f, 1.5f).AddComponent<Collider2D>().tag = "PlayerHead";
        Make("Body", rex.transform).AddComponent<Collider2D>().tag = "PlayerBody";
        Make("EatPosition", rex.transform, 1.5f, 1f);
        // T_RexControl's FixedUpdate uses the rigidbody2D added above. Setting loop to true makes
        // every AnimationName it sets loop, since the setter passes this flag.
        T_RexControl control = rex.AddComponent<T_RexControl>();
        control._sA = rex.AddComponent<SkeletonAnimation>();
        control._sA.loop = true;
        return control;
    }

    public static FollowTarget MainCamera(Transform target)
    {
        GameObject camera = Make("Main Camera");
        // Camera.main looks for an active object with this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        FollowTarget follow = camera.AddComponent<FollowTarget>();
        follow.target = target;
        follow.deviation = new Vector2(2, 1);
        return follow;
    }

    // A meat that jumps out of its box and grows when shown.
    public static Meat Meat(float x)
    {
        Meat meat = Make("Meat", null, x).AddComponent<Meat>();
        // Starts at y = -1, the jump's from value; the jump takes it to y = 1 in 0.5 s.
        meat.m_Meat = Make("meat", meat.transform, 0, -1);
        meat.m_Meat.AddComponent<Collider2D>();
        meat.m_Meat.AddComponent<SpriteRenderer>();
        TweenPosition jump = Tween<TweenPosition>(meat.m_Meat, 0.5f);
        jump.from = new Vector3(0, -1);
        jump.to = new Vector3(0, 1);
        TweenScale grow = Tween<TweenScale>(meat.m_Meat, 0.3f);
        // The from value stays at the scale tween's default of Vector3.one, so the meat grows to
        // 1.2 in 0.3 s.
        grow.to = new Vector3(1.2f, 1.2f, 1);
        return meat;
    }

    public static void RunUntilLevel(string level)
    {
        // 5000 steps of 0.02 s make 100 s of game time; if the level never loads, the method
        // returns without any sign.
        for (int i = 0; i < 5000 && Application.loadedLevelName != level; i++) Engine.Step(0.02f);
    }
}
