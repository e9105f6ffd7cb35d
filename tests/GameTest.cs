// What every test starts from: an empty engine world, a fresh PlayerPrefs folder, the game's log collected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time, as set by the assembly attribute, because the world, Data and the
/// PlayerPrefs path are static.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();
    /// <summary>
    /// Each test instance gets its own PlayerPrefs folder, which Dispose deletes.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("game-test").FullName;

    protected GameTest()
    {
        Host.Reset();
        Data.PlayerMsg = null;
        Application.persistentDataPath = dir;
        // The handler is added after Host.Reset, the same order Restart in BootTests keeps.
        Host.Logged += Log.Add;
    }

    public virtual void Dispose()
    {
        Host.Reset();
        Directory.Delete(dir, true);
    }

    /// <summary>Boots the game through the player's StarScene builder.</summary>
    protected void Boot() => Game.Boot();

    /// <summary>Runs player commands; each must succeed.</summary>
    protected void Do(params string[] commands)
    {
        // The failing command is the assertion message.
        foreach (var c in commands) Assert.True(Commands.Run(c), c);
    }

    /// <summary>A saved game (PlayerPrefs) as the title scene will read it.</summary>
    protected static void Save(params (string k, int v)[] prefs) { PlayerPrefs.SetInt("checkSave", 4); foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v); }

    /// <summary>A tourist's way to the level map.</summary>
    protected void ToMap()
    {
        Boot();
        Do("click LogIn YouKeDengLu", "click Canvas/UI_Window(Clone) YESUI", "wait 0.1");
    }

    /// <summary>Runs frames until done (the server answers in real time), failing after a few seconds.</summary>
    protected static void Until(Func<bool> done)
    {
        var t = System.Diagnostics.Stopwatch.StartNew();
        // Sleeping lets the server's real-time answer arrive. After 8 s the test fails.
        while (!done()) { Assert.True(t.ElapsedMilliseconds < 8000, "timed out"); Host.Frame(); System.Threading.Thread.Sleep(10); }
    }

    protected static GameObject Find(string path) => Host.Find(path) ?? throw new Xunit.Sdk.XunitException("no object " + path);
    protected static string TextOf(string path) => Find(path).GetComponent<Text>().text;
    protected bool Logged(string part) => Log.Any(l => l.Contains(part));
    /// <summary>
    /// The game's errors reach the log with an "Error:" prefix.
    /// </summary>
    protected void NoErrors() => Assert.DoesNotContain(Log, l => l.StartsWith("Error:"));
}
