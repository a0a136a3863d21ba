/*
 * Drives a simulated engine for the xUnit tests. Boot resets the shared object list and InitGame's
 * static isInit field, gives each test its own persistent data folder, then runs one frame so
 * InitGame can set up MainGameObject. The other helpers step time, press keys, build components,
 * and read or answer the panels on GameObjManager's canvas. Every test changes this static state,
 * so the assembly disables parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using GallaTec;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's part: a fresh process and data path, the first scene's InitGame, and frames.
/// </summary>
static class Host
{
    public static GameObject Boot(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, Action beforeBoot = null)
    {
        GameObject.all.Clear();
        // Sets InitGame's private static isInit back to false, so each Boot starts from the same
        // value whatever earlier tests left behind.
        typeof(InitGame).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Application.platform = platform;
        // A new GUID folder under the temp path keeps one test's saves from being read by the
        // next.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        Input.touches = new Touch[0];
        // The hook runs after the platform, path and touches are set but before the InitGame
        // component is added.
        beforeBoot?.Invoke();
        new GameObject("InitGame").AddComponent<InitGame>();
        // One 0.02 s frame runs before MainGameObject is looked up.
        Step();
        return GameObject.Find("MainGameObject");
    }
    public static void Step(float dt = 0.02f) => Time.Step(dt);
    public static void Press(KeyCode key)
    {
        Input.Press(key);
        Step();
    }
    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        var component = go.AddComponent<T>();
        go.transform.SetParent(parent);
        return component;
    }
    public static string[] Shown() => GameObjManager.Instance.canvas.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
    /// <summary>
    /// Takes the last active child with that name in sibling order.
    /// </summary>
    public static GameObject Panel(string name) => GameObjManager.Instance.canvas.Cast<Transform>().Last(t => t.name == name && t.gameObject.activeSelf).gameObject;
    public static void Answer(bool yes)
    {
        var hint = Panel("SelectHint").GetComponent<SelectHint>();
        if (yes) hint.Yes(); else hint.No();
    }
    /// <summary>
    /// Tests call this before reading saved values back through EncryptionManager.GetDouble.
    /// </summary>
    public static void Reload() => EncryptionManager.Init("YOUR_ENCRYPTION_KEY", "YOUR_ENCRYPTION_IV");
    public static DataBase Status => GameStatus.Instance.gameStatusData;
}
