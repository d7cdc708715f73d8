// Test helper: starts the game as the host does (boot object, frames, focus), with fixed frames and
// a save folder of its own, and reaches its objects by hierarchy path.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public const float FrameTime = 1f / 30f;
    static readonly Assembly game = typeof(ApplicationScene).Assembly;

    /// <summary> A new install: empty save, fresh engine, the boot scene, the first seconds of play. </summary>
    public static void Boot()
    {
        Player.DataPath = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
        Start();
    }

    /// <summary> Quits (focus lost, quit, save) and starts again on the same save. </summary>
    public static void Restart()
    {
        Player.SendFocus(false);
        Player.SendQuit();
        Start();
    }

    static void Start()
    {
        string dataPath = Player.DataPath;
        Player.Reset();
        Player.DataPath = dataPath;
        ResetStatics();
        new GameObject("ApplicationScene").AddComponent<ApplicationScene>();
        Player.Frame(FrameTime);
        Player.SendFocus(true);
        Run(3);
    }

    /// <summary> The game's static state that outlives its objects: singletons and cached settings. </summary>
    static void ResetStatics()
    {
        foreach (Type type in game.GetTypes())
        {
            for (Type t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(SingletonTemplate<>))
                {
                    t.GetField("_inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
            }
        }
        typeof(AbTest).GetField("curType", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += FrameTime)
        {
            Player.Frame(FrameTime);
        }
    }

    /// <summary> Runs frames until the condition holds, failing after the given game seconds. </summary>
    public static void RunUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0; !condition(); t += FrameTime)
        {
            Assert.True(t < seconds, $"not reached within {seconds} s");
            Player.Frame(FrameTime);
        }
    }

    public static GameObject Find(string path)
    {
        GameObject go = Player.Find(path);
        Assert.True(go != null, $"no object at {path}");
        return go;
    }

    public static T Find<T>(string path) where T : Component
    {
        return Find(path).GetComponent<T>();
    }

    /// <summary> A click as the player makes it, then a frame. </summary>
    public static void Click(string path)
    {
        GameObject go = Find(path);
        Assert.True(go.activeInHierarchy && EventSystem.Click(go), $"nothing clickable at {path}");
        Player.Frame(FrameTime);
    }

    public const string MainGame = "UICanvas/Bottom/_UIMainGame";
}
