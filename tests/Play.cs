/*
 * Starts the game scene from a clean state, advances the engine by time or by frame, sends host
 * commands and looks up scene objects. Start must come first: it installs the console writer that
 * Output and Count read and clears saved data. Tests run one at a time because this driver and the
 * scene sit in static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the scene that example/ builds, with fresh saved data, and drives it as the host does.
/// </summary>
static class Play
{
    /// <summary>
    /// Replaced on every Start, so Output holds only what the current test wrote.
    /// </summary>
    static StringWriter output;

    public static void Start(int replay = 0)
    {
        output = new StringWriter();
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        // Purchases fail unless a test turns this on again after Start.
        UnityPurchasing.paysForTests = false;
        LevelManager.CheckReplay = replay;
        GameScene.Register();
        Engine.Reset();
        Engine.Load(GameScene.Name);
    }

    /// <summary>A run in the MainScene state, with only the named enemy managers left active.</summary>
    public static Player2D Run(params string[] managers)
    {
        // CheckReplay 1 enters the run through the ready countdown, which reaches MainScene within
        // the 2.1 s wait.
        Start(1);
        Wait(2.1f);
        Transform enemy = Find("Enemy").transform;
        // Every child of Enemy whose name was not passed is deactivated, so Run() with no names
        // leaves no enemy managers active.
        foreach (Transform manager in Enumerable.Range(0, enemy.childCount).Select(enemy.GetChild).Where(m => !managers.Contains(m.name)).ToArray())
        {
            manager.gameObject.SetActive(false);
        }
        Assert.Equal(GameState.MainScene, LevelManager.THIS.gameState);
        return Find("Player").GetComponent<Player2D>();
    }

    public static string Output { get { return output.ToString(); } }

    public static int Count(string line)
    {
        // Compares whole lines after trimming, so a line that only contains the text does not
        // count and trailing carriage returns are ignored.
        return Output.Split('\n').Count(l => l.Trim() == line);
    }

    public static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    public static bool WaitFor(Func<bool> done, float seconds)
    {
        // Steps at most seconds * 60 frames, stopping early once done is true, and returns done's
        // final value; for example, 3 s allows up to 180 frames.
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Engine.Frame();
        }
        return done();
    }

    public static void Do(string line)
    {
        Program.Command(line);
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static GameObject Prefab(string name)
    {
        return Engine.Roots.First(r => r.name == "Prefabs").transform.Find(name).gameObject;
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }
}
