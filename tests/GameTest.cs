/*
 * Gives every test a fresh game. The base class points PlayerPrefs at a new temporary file, sets
 * fixed environment values before Engine.Reset, and deletes the file on Dispose. Scene holds
 * lookups by object name that the test classes import statically.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with its own empty PlayerPrefs file and the default settings.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        // GetTempFileName creates the file, so it is deleted at once. The PlayerPrefs stub reads
        // only an existing file, so each test starts with no keys.
        File.Delete(prefs);
        // These variables are process-wide, which is why the assembly disables parallel tests.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
        Environment.SetEnvironmentVariable("UNITY_INTERNET", null);
        Environment.SetEnvironmentVariable("PLAYGAMES_USER", "alice");
        Environment.SetEnvironmentVariable("BSS_URL", "http://127.0.0.1:1");
        Environment.SetEnvironmentVariable("WEBCAM_DEVICES", null);
        Engine.Reset();
    }

    public virtual void Dispose() { File.Delete(prefs); }

    protected static GameObject Find(string name) { return Engine.FindAny(name); }

    protected static string Get(string name, string member) { return Commands.Get(name, member); }
}

public static class Scene
{
    public static string Text(string name) { return Engine.FindAny(name).GetComponent<UnityEngine.UI.Text>().text; }
    /// <summary>
    /// Active gives false for a name that finds nothing; Text, Sound and Script would throw on it.
    /// </summary>
    public static bool Active(string name) { GameObject go = Engine.FindAny(name); return go != null && go.activeInHierarchy; }
    /// <summary>
    /// Null when the source has played nothing yet.
    /// </summary>
    public static string Sound(string name) { AudioClip clip = Engine.FindAny(name).GetComponent<AudioSource>().lastPlayed; return clip ? clip.name : null; }
    public static T Script<T>(string name) { return Engine.FindAny(name).GetComponent<T>(); }
}
