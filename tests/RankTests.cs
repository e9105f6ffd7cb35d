// The ranking against the stand-in server: WeChat login, the level card's ranking, avatars (served here).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("server")]
public class RankTests : GameTest
{
    /// <summary>
    /// These bytes are served for every avatar request, and the cache file is compared with them
    /// byte for byte.
    /// </summary>
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==");
    readonly RankServer server;
    readonly HttpListener web = new HttpListener();
    readonly string site;
    /// <summary>
    /// Incremented on the listener's thread, hence Interlocked. It counts every request, including
    /// the 404s.
    /// </summary>
    int hits;
    bool down; // the avatar site answers 404

    public RankTests(RankServer server)
    {
        this.server = server;
        // Binding port 0 gets a free loopback port; the listener is stopped so HttpListener can
        // take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        site = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        web.Prefixes.Add(site);
        web.Start();
        // Answers requests until the listener closes. Exceptions are swallowed, including the one
        // GetContextAsync throws when Close stops it.
        Task.Run(async () =>
        {
            while (web.IsListening)
                try { var c = await web.GetContextAsync(); Interlocked.Increment(ref hits); if (down) c.Response.StatusCode = 404; else c.Response.OutputStream.Write(Png); c.Response.Close(); }
                catch (Exception) { }
        });
    }

    public override void Dispose()
    {
        // Clearing PlayerMsg keeps a login set in one test from carrying into the next.
        web.Close();
        Data.PlayerMsg = null;
        base.Dispose();
    }

    /// <summary>Other players' scores on a level, sent from another client (with their login when named).</summary>
    void Seed(int level, params (string id, string name, int score)[] players)
    {
        // A separate client stands in for other players on the same server.
        using var c = new SocketIOClient.SocketIO(new Uri(server.Url), new SocketIOClient.SocketIOOptions { Transport = SocketIOClient.Common.TransportProtocol.WebSocket });
        int answers = 0;
        // Counts rank answers, one expected per seeded player.
        c.OnAny((n, ctx) => { if (n == "_getRankCallBack") Interlocked.Increment(ref answers); return Task.CompletedTask; });
        c.ConnectAsync().Wait();
        foreach (var (id, name, score) in players)
        {
            // Named players log in first, with an avatar address on this test's site.
            if (name != null) c.EmitAsync("_logIn", new object[] { new Dictionary<string, string> { ["unionId"] = id, ["nickName"] = name, ["headImgUrl"] = site + id + ".png" } }).Wait();
            c.EmitAsync("_getRank", new object[] { new Dictionary<string, string> { ["unionId"] = id, ["score"] = score + "", ["level"] = level + "" } }).Wait();
        }
        var t = Stopwatch.StartNew();
        // Waits up to 5 seconds for every player's answer before the test goes on.
        while (answers < players.Length) { Assert.True(t.ElapsedMilliseconds < 5000, "seed timed out"); Thread.Sleep(10); }
    }

    /// <summary>A tourist's way to the map (a frame to start it), where a test user may be set (ChooseLevelScene.Ontest).</summary>
    void Map(string user = null)
    {
        // Every level is reached, so any card can be opened.
        Save(("gameSave", 16));
        ToMap();
        // The typed text becomes the test user through Ontest.
        if (user != null) Do("type Canvas/oocj " + user, "click ChooseLevelScene Ontest");
    }

    ReadyToLevelUI Card(int level)
    {
        Do("click Canvas/ListObj/Level" + level + " LevelChange");
        return Find("Canvas/ReadyToLevelUI(Clone)").GetComponent<ReadyToLevelUI>();
    }

    /// <summary>
    /// Joins the card's top three names and scores in order.
    /// </summary>
    static string Top(ReadyToLevelUI c) => string.Join(" ", c.Firstname.text, c.Firstscore.text, c.Sceondname.text, c.Sceondscore.text, c.Thirdname.text, c.Thirdscore.text);

    [Fact]
    public void WeChatLoginTellsTheServerTheNameAndAvatar()
    {
        // The user is a unique avatar address, so its seeded score meets no earlier run's.
        string user = site + Guid.NewGuid().ToString("N") + ".png";
        Map(user);
        Assert.Equal(user, Data.PlayerMsg["unionid"]);
        Do("scene StarScene", "wait 0.1", "click LogIn DengLu");
        Until(() => SceneManager.GetActiveScene().name == "ChooseLevelScene");
        Do("wait 0.02"); // the map starts (its socketTestKK takes the new SocketIO object) before the next click
        // The large score puts this user first on level 13.
        Seed(13, (user, null, 9000000));
        var card = Card(13);
        Until(() => card.First.activeSelf);
        Assert.Equal(user, card.Firstname.text);
        Assert.Equal(user, Data.RaingListData[1].IconAdress);
    }

    [Fact]
    public void LevelCardShowsStarsBestScoreAndTheServersTopThree()
    {
        string p = Guid.NewGuid().ToString("N");
        // Four scores are seeded. The top three, highest first, are Bob, Cid and Ann; Dan is left
        // out.
        Seed(3, (p + "a", "Ann", 9000001), (p + "b", "Bob", 9000003), (p + "c", "Cid", 9000002), (p + "d", "Dan", 9000000));
        Save(("LevelStar3", 2), ("ScoreArr3", 450));
        Map();
        var socket = Find("SocketIO").GetComponent<SocketIO.SocketIOComponent>();
        socket.enabled = false; // the server's answer waits (no Update) until the card's first state is read
        var card = Card(3);
        // Before the answer arrives, the card shows the saved best and the loading text.
        Assert.Equal("3 450 数据载入中", string.Join(" ", card.LevelNumObj.text, card.LevelScore.text, card.text.text));
        // Two saved stars show; third place and the ranking stay hidden.
        Assert.Equal(new[] { true, true, false, false }, new[] { card.Star1.activeSelf, card.Star2.activeSelf, card.Star3.activeSelf, card.First.activeSelf });
        socket.enabled = true;
        Until(() => card.First.activeSelf);
        Assert.Equal("Bob 9000003 Cid 9000002 Ann 9000001", Top(card));
        Assert.False(card.text.gameObject.activeSelf);
        Do("click Canvas/ReadyToLevelUI(Clone) CloseSelf");
        Assert.Null(Host.Find("Canvas/ReadyToLevelUI(Clone)"));

        var empty = Card(15);
        // A level with no scores shows the no-data text and no first place.
        Until(() => empty.text.text == "没有数据");
        Assert.False(empty.First.activeSelf);
        int power = PhysicalPower.PowerValue;
        Do("click Canvas/ReadyToLevelUI(Clone) LevelChange");
        Assert.Equal("GameLevels", SceneManager.GetActiveScene().name);
        // Starting from the card spends one stamina point.
        Assert.Equal(power - 1, PhysicalPower.PowerValue);
    }

    [Fact]
    public void AvatarsAreDownloadedOnceThenReadFromPersistentData()
    {
        string id = Guid.NewGuid().ToString("N"), url = site + id + ".png";
        Map(url);
        // Reloading the map with the user set loads the avatar.
        Do("scene ChooseLevelScene");
        var head = Find("Canvas/PlayerHead").GetComponent<Image>();
        Until(() => head.sprite?.texture != null);
        // The texture has the served size after exactly one download.
        Assert.Equal((3, 2, 1), (head.sprite.texture.width, head.sprite.texture.height, hits));
        // The cache file is named by the address's hash code.
        Assert.Equal(Png, File.ReadAllBytes(Application.persistentDataPath + "/" + url.GetHashCode()));

        Seed(14, (id, "Eve", 9000000));
        var card = Card(14);
        Until(() => card.Firsttouxiang.sprite?.texture != null);
        Do("click Canvas/ReadyToLevelUI(Clone) LevelChange", "wait 0.1", "tap Player_xiyi(Clone)", "hit Missile(Clone) BOSS(Clone)");
        Until(() => Host.Find("Canvas/Win(Clone)/First/touxiang")?.GetComponent<Image>().sprite?.texture != null);
        Assert.Equal(3, Find("Canvas/Win(Clone)/First/touxiang").GetComponent<Image>().sprite.texture.width);
        // The win screen's avatar comes from the cache, so there is still only one request.
        Assert.Equal(1, hits);
        Assert.True(Logged("getting local image:file:///" + Application.persistentDataPath + "/" + url.GetHashCode()));
    }

    [Fact]
    public void AFailedAvatarDownloadIsNotKeptAndIsTriedAgain()
    {
        // The cache file this address would use.
        string id = Guid.NewGuid().ToString("N"), url = site + id + ".png", cache = Application.persistentDataPath + "/" + url.GetHashCode();
        down = true;
        Map(url);
        Do("scene ChooseLevelScene");
        Until(() => Find("Canvas/PlayerHead").GetComponent<Image>().sprite?.texture != null);
        // A 404 still gives a texture, but nothing is cached.
        Assert.False(File.Exists(cache));

        Seed(14, (id, "Eve", 9000000));
        var card = Card(14);
        Until(() => card.Firsttouxiang.sprite?.texture != null);
        Do("click Canvas/ReadyToLevelUI(Clone) LevelChange", "wait 0.1", "tap Player_xiyi(Clone)", "hit Missile(Clone) BOSS(Clone)");
        Until(() => Host.Find("Canvas/Win(Clone)/First/touxiang")?.GetComponent<Image>().sprite?.texture != null);
        // The second 404, from the card and win screen, is not cached either.
        Assert.False(File.Exists(cache));

        // With the site answering again, the next map load downloads and caches the avatar.
        down = false;
        Do("scene ChooseLevelScene");
        Until(() => Find("Canvas/PlayerHead").GetComponent<Image>().sprite?.texture != null);
        Assert.Equal(3, Find("Canvas/PlayerHead").GetComponent<Image>().sprite.texture.width);
        Assert.True(File.Exists(cache));
    }
}
