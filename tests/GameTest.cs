/*
 * Each test gets a fresh world: the constructor resets the engine, marks the store unpaid and
 * sends console output to a buffer that Played searches for sound lines, and Dispose puts the
 * console back. Parallel runs are off because the engine, store, input and console are static and
 * shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new world, unpaid, and reads what the game printed.
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        AppStore.owned = false;
        Console.SetOut(log);
    }

    public void Dispose() { Console.SetOut(console); }

    protected int Played(string sound, string what = "play")
    {
        // The match is a prefix, so a name also counts longer names that start with it; what =
        // "stop" counts stops instead.
        return log.ToString().Split('\n').Count(l => l.StartsWith("Sound " + what + ": " + sound));
    }

    protected static void Run(float seconds) { Engine.Run(seconds); }

    protected static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        return Scenes.Make(name, parent, x, y);
    }

    protected static GameObject Collider(string name, Transform parent = null)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Collider2D>();
        return go;
    }

    protected static void Hold(float x)
    {
        // With Screen.width 1024, x at or above 512 runs right and below it runs left.
        Input.mousePosition = new Vector3(x, 100);
        Input.mouseButtons[0] = true;
    }

    protected static void Enter(GameObject trigger, Collider2D other) { trigger.SendMessage("OnTriggerEnter2D", other); }

    protected static void Exit(GameObject trigger, Collider2D other) { trigger.SendMessage("OnTriggerExit2D", other); }

    protected static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Near(expected.x, actual.x);
        Near(expected.y, actual.y);
    }
}
