/*
 * Test harness shared by every test class. Start gives each test its own save folder, seeds
 * preferences, syncs the analytics flag to consent, resets the replay level, registers scenes,
 * then loads and runs one frame. The other helpers tap, open, and query objects and output by
 * name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of the example as the program does, on a fresh save folder.
static class Play
{
    public static void Start(string scene, Action saved = null)
    {
        // A fresh GUID folder keeps saved preferences from one test out of the next.
        Host.Reset(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString()));
        // Runs before the consent flag is read, so seeded acceptance turns analytics on for this
        // launch.
        saved?.Invoke();
        Constant.ShouldInitializeGA = PreferenceManager.GetIsPrivacyPolicyAccepted();
        Constant.ReplayLevel = 0;
        Scenes.Register();
        Host.Load(scene);
        Host.Frame();
    }

    public static void Tap(string name)
    {
        // Clicks, then runs two frames before the caller checks the result.
        Program.Click(Host.Find(name));
        Host.Frame();
        Host.Frame();
    }

    public static void Open(string name)
    {
        Host.Find(name).SetActive(true);
        Host.Frame();
    }

    /// <summary>
    /// False both when no object has the name and when it is inactive in the hierarchy.
    /// </summary>
    public static bool Shown(string name) => Host.Find(name) is GameObject go && go.activeInHierarchy;
    public static bool Said(string line) => Host.output.Contains(line);
    /// <summary>
    /// Name of the first loaded scene.
    /// </summary>
    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name;
    public static T Find<T>() => UnityEngine.Object.FindObjectOfType<T>();
}
