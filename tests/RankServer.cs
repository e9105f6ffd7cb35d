// The ranking server stand-in (stubs/rank-server) on a free loopback port, for the tests that talk to it.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

public sealed class RankServer : IDisposable
{
    readonly Process node;
    public readonly string Url;

    public RankServer()
    {
        var dir = Source(); // this file's folder: the build output may be elsewhere (--artifacts-path)
        while (!File.Exists(Path.Combine(dir, "stubs/rank-server/server.js"))) dir = Path.GetDirectoryName(dir);
        // PORT 0 lets the system pick a free port. The server's first output line ends, after its
        // last space, with the host and port that Url is built from.
        var start = new ProcessStartInfo("node", "server.js")
        {
            WorkingDirectory = Path.Combine(dir, "stubs/rank-server"),
            RedirectStandardOutput = true,
            Environment = { ["PORT"] = "0" },
        };
        node = Process.Start(start);
        // ReadLine returns null if the process ends before printing.
        string line = node.StandardOutput.ReadLine() ?? throw new InvalidOperationException("rank-server did not start");
        Url = "http://" + line.Substring(line.LastIndexOf(' ') + 1);
        // The game code under test finds the server through this variable.
        Environment.SetEnvironmentVariable("RANK_SERVER_URL", Url);
    }

    static string Source([CallerFilePath] string file = null) => Path.GetDirectoryName(file);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("RANK_SERVER_URL", null);
        // Kill(true) ends the whole process tree, not only node.
        node.Kill(true);
    }
}

/// <summary>
/// As a collection fixture, one server is started for all tests in the "server" collection and
/// shared by them.
/// </summary>
[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<RankServer> { }
