// The GameLevels scene: start, fire, deflectors, pick-ups and portals, win and loss, and the in-level buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Joining the "server" collection keeps the RankServer fixture running during these tests. ByCard
/// and the boss win wait on ranking callbacks from it.
/// </summary>
[Collection("server")]
public class LevelTests : GameTest
{
    /// <summary>
    /// Returns every active object carrying the tag, or an empty array when none does, so Length
    /// and indexing [0] depend on the level loaded.
    /// </summary>
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
    /// <summary>
    /// Null when no object has the Missile tag. The tests use that to tell that the shot has ended,
    /// by a miss or a boss hit.
    /// </summary>
    static GameObject Missile => GameObject.FindGameObjectWithTag("Missile");
    /// <summary>
    /// Counts root objects by exact name. Instantiated pieces carry the "(Clone)" suffix, so
    /// callers pass the full clone name.
    /// </summary>
    static int Roots(string name) => Host.Roots.Count(r => r.name == name);
    /// <summary>
    /// Finds the plate whose PreFanTan data carries the given code. First throws if the loaded
    /// level has no plate with that code, so each code used must exist in that level.
    /// </summary>
    static GameObject Plate(int code) => Tagged("FanTan").First(f => f.GetComponent<PreFanTan>().GameObjData.code == code);
    /// <summary>
    /// Reads the parent's z angle, because the plate turns with its holder. Adding 0.01 before
    /// wrapping lets a reading just under 360 compare as 0: Repeat(359.995 + 0.01, 360) = 0.005.
    /// </summary>
    static float Angle(GameObject plate) => Mathf.Repeat(plate.transform.parent.eulerAngles.z + 0.01f, 360);
    /// <summary>
    /// True when any root object's AudioSource currently holds a clip of that name. The
    /// null-conditionals turn roots without a source or clip into no match.
    /// </summary>
    static bool Played(string clip) => Host.Roots.Any(r => r.GetComponent<AudioSource>()?.clip?.name == clip);

    /// <summary>
    /// xUnit builds a new instance for each test, so this flag lets one test call Level twice, as
    /// the plate test does with levels 16 and 13, but Boot only once.
    /// </summary>
    bool booted;
    /// <summary>
    /// The save argument is the furthest level reached. The help test shows help only when it
    /// equals the level, so the default of 17, past level 16, keeps help from blocking fire.
    /// </summary>
    void Level(int n, int save = 17)
    {
        if (!booted) Boot();
        booted = true;
        // Both statics are set before the scene loads, so the new GameLevels scene starts with
        // this level and save.
        StarSceneScr.gameSaveGlobal = save;
        ChooseLevelScene.LevelNumGlobal = n;
        Do("scene GameLevels", "wait 0.2");
    }

    /// <summary>As a tourist: the map, the level card (its ranking from the server), then the level.</summary>
    void ByCard(int n)
    {
        // Making n the furthest level reached unlocks its card. The map test shows level 11 locked
        // when gameSave is 10.
        Save(("gameSave", n));
        ToMap();
        Do("click Canvas/ListObj/Level" + n + " LevelChange");
        // Holds until the server's level info has answered, so the card has its ranking before it
        // is clicked to start.
        Until(() => Logged("_getLevelInfoCallBack"));
        Do("wait 0.02", "click Canvas/ReadyToLevelUI(Clone) LevelChange", "wait 0.2");
    }

    /// <summary>Frames with the contacts physics would give: each piece of these tags the missile comes within 0.25 of, left again once passed.</summary>
    static void Fly(float seconds, params string[] tags)
    {
        // Holds the pieces the missile is in contact with. Each piece gets one Hit on entering and
        // one Leave on going out, as physics enter and exit events would.
        var touching = new HashSet<GameObject>();
        // Runs seconds / FrameTime frames, for example 50 frames for 1 second at a frame time of
        // 0.02. It stops early once the missile is destroyed.
        for (int i = 0; i < seconds / Host.FrameTime && Missile != null; i++)
        {
            // The snapshot is taken before contacts, because a Hit can retag a piece (Star becomes
            // StarOut) or remove it. Concatenating the touching set keeps retagged pieces in view
            // so they still get their Leave.
            foreach (var g in tags.SelectMany(Tagged).Concat(touching).Distinct().ToList())
            {
                // The missile is checked again here because an earlier Hit in the same frame may
                // have destroyed it.
                bool near = Missile != null && (g.transform.position - Missile.transform.position).magnitude < 0.25f;
                // HashSet.Add is false for a piece already in contact, so Hit fires only on the
                // frame of entry.
                if (near && touching.Add(g)) Host.Hit(Missile, g);
                else if (!near && touching.Remove(g) && Missile != null) Host.Leave(Missile, g);
            }
            // One frame is advanced only after every piece's contact state for this position has
            // been sent.
            Host.Frame();
        }
    }

    [Fact]
    public void LevelStartsWithItsPiecesAndTheHelpBlockingFire()
    {
        // A save equal to the level makes the help screen open, as the help test checks.
        Level(1, 1);
        Assert.Equal("0", TextOf("Canvas/Score"));
        Assert.Equal("×3", TextOf("Canvas/MissileShenyu"));
        Assert.Equal(200, Find("Canvas/Slider").GetComponent<Slider>().maxValue);
        Assert.Equal(4, Find("Canvas").transform.Cast<Transform>().Count(t => t.name == "Missile(Clone)"));
        Assert.Equal("1/4", TextOf("Canvas/Help(Clone)/Texto"));
        // While help is open a tap fires nothing.
        Do("tap Player_xiyi(Clone)");
        Assert.Null(Missile);
        // Four forward clicks step through the pages 1/4 to 4/4; the last click closes the screen.
        for (int i = 0; i < 4; i++) Do("click Canvas/Help(Clone)/ScrollRect OnHelp 1");
        Assert.Null(Host.Find("Canvas/Help(Clone)"));
        // The test expects no fashe clone at 8 seconds, then one after another 0.5 seconds and a
        // tap, with a missile in flight.
        Do("wait 8");
        Assert.Equal(0, Roots("fashe(Clone)"));
        Do("wait 0.5", "tap Player_xiyi(Clone)");
        Assert.Equal(1, Roots("fashe(Clone)"));
        Assert.NotNull(Missile);
    }

    [Fact]
    public void EveryLevelPlacesItsGridTurnedAndDrawsItsGold()
    {
        // Indexed by piece Type. Index 0 is empty because a grid cell of 0 means no piece, and
        // type 9 maps to "OutDoor1".
        string[] names = { "", "Soil", "BOSS", "Player_xiyi", "ConFanTanPine", "star", "Gold", "New Game Object", "InDoor", "OutDoor1" };
        Boot();
        var types = new HashSet<int>();
        for (int n = 1; n <= 16; n++)
        {
            ChooseLevelScene.LevelNumGlobal = n;
            Do("scene GameLevels");
            // The grid has 17 rows (y) and 10 columns (x), matching the loops below.
            int[,] grid = LevelData.ObjdataToArr(Data.LevelDatas[n].Objdata);
            int gold = 0;
            for (int y = 0; y < 17; y++)
                for (int x = 0; x < 10; x++)
                {
                    if (grid[y, x] == 0) continue;
                    var d = Data.GameObjDatas[grid[y, x]];
                    types.Add(d.Type);
                    // Cell to world position: x = (x + 0.5) * 0.6 and y = (16.5 − y) * 0.6, so row
                    // 0 is at the top. Cell (y 0, x 0) lands at (0.3, 9.9). The 0.01 tolerance
                    // allows float error.
                    var at = Host.Roots.Where(r => Mathf.Abs(r.transform.position.x - (x + 0.5f) * 0.6f) < 0.01f && Mathf.Abs(r.transform.position.y - (16.5f - y) * 0.6f) < 0.01f).ToList();
                    // A gold cell may have no piece drawn. Such cells are skipped and not counted,
                    // so the level draws only some of its gold.
                    if (d.Type == 6 && at.Count == 0) continue;
                    gold += d.Type == 6 ? 1 : 0;
                    var piece = Assert.Single(at);
                    Assert.Equal(names[d.Type] + "(Clone)", piece.name);
                    // Rotation is stored in tenths of a degree, so a value of 900 means 90 degrees
                    // on the piece.
                    Assert.Equal(d.Rotation / 10f, Mathf.Repeat(piece.transform.eulerAngles.z + 0.01f, 360), 0.1f);
                    // A holder (type 4) must carry a FanTan child whose code is the one in the
                    // data.
                    if (d.Type == 4) Assert.Equal(d.code, piece.transform.FindChild("FanTan").GetComponent<PreFanTan>().GameObjData.code);
                }
            // At least the level's LowerGold pieces must be drawn, and the count must match what
            // is tagged Gold in the scene.
            Assert.InRange(gold, Data.LevelDatas[n].LowerGold, 99);
            Assert.Equal(gold, Tagged("Gold").Length);
        }
        // Across the sixteen levels, all nine piece types 1 to 9 appear at least once.
        Assert.Equal(9, types.Count);
    }

    [Fact]
    public void HelpShowsOnItsLevelsOnlyWhileTheFurthestReached()
    {
        Boot();
        // Each level is loaded twice: once as the furthest reached (save n) and once as already
        // passed (save n + 1).
        foreach (int n in new[] { 1, 2, 3, 10, 16 })
            foreach (int save in new[] { n, n + 1 })
            {
                StarSceneScr.gameSaveGlobal = save;
                ChooseLevelScene.LevelNumGlobal = n;
                Do("scene GameLevels", "wait 8.6");
                // Help shows only when the level is the furthest reached, and never on level 3.
                // Fire is blocked exactly while help is shown.
                Assert.Equal(save == n && n != 3, Host.Find("Canvas/Help(Clone)") != null);
                // A fashe clone is there at 8.6 seconds only on levels 1 and 2 as the furthest
                // reached.
                Assert.Equal(save == n && n <= 2, Roots("fashe(Clone)") == 1);
                Assert.Equal(save == n && n != 3, !GameLevelScr.isCanFire);
                // Only level 16 at save 16 goes on, to check its two-page help.
                if (save != 16) continue;
                Assert.Equal("1/2", TextOf("Canvas/Help(Clone)/Texto"));
                Do("click Canvas/Help(Clone)/ScrollRect OnHelp 1");
                Assert.Equal("2/2", TextOf("Canvas/Help(Clone)/Texto"));
            }
        // After level 16's help has been shown, the Help16 preference is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Help16"));
    }

    [Fact]
    public void TapFiresOneMissileAndAMissResetsTheLevel()
    {
        Level(1);
        // With the Back window open, a tap fires nothing.
        Do("click Canvas/Back SetActive true", "tap Player_xiyi(Clone)");
        Assert.Null(Missile);
        int golds = Tagged("Gold").Length;
        // Two quick taps still leave only one missile in flight.
        Do("click Canvas/Back SetActive false", "tap Player_xiyi(Clone)", "tap Player_xiyi(Clone)");
        Assert.Single(Tagged("Missile"));
        Fly(1, "Star");
        Host.Hit(Missile, Tagged("Gold")[0]);
        // Two stars were collected in flight; the gold hit adds 100 and removes that gold piece.
        Assert.Equal((2, 100, golds - 1), (GameLevelScr.starNumGlobal, GameLevelScr.Score, Tagged("Gold").Length));
        // After the miss, the missile is gone and explodes, the count drops from ×3 to ×2, and
        // score, stars and gold return to the level's start. Fire is allowed again.
        Do("wait 0.6");
        Assert.Null(Missile);
        Assert.Equal(1, Roots("MissileBomb(Clone)"));
        Assert.Equal("×2", TextOf("Canvas/MissileShenyu"));
        Assert.Equal((0, 0), (GameLevelScr.Score, GameLevelScr.starNumGlobal));
        Assert.Equal(golds, Tagged("Gold").Length);
        Assert.True(GameLevelScr.isCanFire);
        Do("wait 5");
        // After 5 seconds the canvas shows one missile icon fewer than the four at the start.
        Assert.Equal(3, Find("Canvas").transform.Cast<Transform>().Count(t => t.name == "Missile(Clone)"));
    }

    [Fact]
    public void LastMissileLostOpensTheLostScreenCountedAndReported()
    {
        // Level 3 has no help, so the first tap fires at once.
        ByCard(3);
        int lost = Achievement.LoseCountGlobal;
        // Each shot gets 2 seconds to end, so the four taps use up the level's missiles.
        for (int shot = 0; shot < 4; shot++) Do("tap Player_xiyi(Clone)", "wait 2");
        Assert.Equal(1, Find("Canvas").transform.Cast<Transform>().Count(t => t.name == "Lost(Clone)"));
        // The lose counter goes up by one from the value held before the level.
        Assert.Equal(lost + 1, PlayerPrefs.GetInt("AchLoseCount"));
        Assert.True(Logged("logEvent lost {level=3}") && Logged("logEvent failTask {task=3, cause=missile out}"));
    }

    [Fact]
    public void TapTurnsAPlateAndABounceScores()
    {
        Level(11);
        // Plate code 7 turns 45 degrees a tap and code 9 turns 90, as checked at the end.
        GameObject p45 = Plate(7), p90 = Plate(9);
        float a45 = Angle(p45), a90 = Angle(p90);
        Do("tap Player_xiyi(Clone)");
        // A tap while the missile flies leaves the plate where it is.
        Host.Tap(p90);
        Assert.Equal(a90, Angle(p90), 0.1f);
        Host.Hit(Missile, p90);
        // One bounce adds 100 to the score and one to the rebound count.
        Assert.Equal((100, 1), (GameLevelScr.Score, GameLevelScr.rebondCount));
        // The shot ends within 4 seconds, after which taps turn plates again.
        Do("wait 4");
        Host.Tap(p45);
        Host.Tap(p90);
        // The % 360 wraps the expected angle, so 315 + 45 reads as 0, like Angle.
        Assert.Equal((a45 + 45) % 360, Angle(p45), 0.1f);
        Assert.Equal((a90 + 90) % 360, Angle(p90), 0.1f);
    }

    [Fact]
    public void FixedSelfTurningAndInFlightPlatesAndTheReboundLimit()
    {
        Level(16);
        GameObject fixedPlate = Plate(6), self = Plate(14);
        float a = Angle(self);
        // Plate 6 is fixed. A tap only plays the "cannttouch" sound and leaves it at 135.
        Host.Tap(fixedPlate);
        Assert.True(Played("cannttouch"));
        Assert.Equal(135, Angle(fixedPlate), 0.1f);
        // Plate 14 sits under the second holder clone, so the hit command can address it by that
        // path.
        Assert.Same(self, Find("ConFanTanPine(Clone)[2]/FanTan")); // the second plate of the name
        // Plate 14 turns itself 90 degrees on each hit.
        Do("tap Player_xiyi(Clone)", "hit Missile(Clone) ConFanTanPine(Clone)[2]/FanTan");
        Assert.Equal((a + 90) % 360, Angle(self), 0.1f);
        Host.Leave(Missile, self);
        // Hits 2 to 6 each add 90 degrees. The Leave between them makes each hit a new contact,
        // and the short wait lets a frame pass.
        for (int i = 2; i <= 6; i++)
        {
            Host.Hit(Missile, self);
            Assert.Equal((a + 90 * i) % 360, Angle(self), 0.1f);
            Host.Leave(Missile, self);
            Do("wait 0.02");
        }
        // After six bounces the missile is gone, which is the rebound limit under test.
        Assert.Null(Missile);
        Level(13);
        Do("tap Player_xiyi(Clone)");
        // In level 13, plate 11 still turns on a tap while the missile is in flight.
        float b = Angle(Plate(11));
        Host.Tap(Plate(11));
        Assert.Equal((b + 90) % 360, Angle(Plate(11)), 0.1f);
    }

    [Fact]
    public void StarsCountGoldScoresAndAPortalSendsTheMissileFromItsExit()
    {
        Level(10);
        Do("tap Player_xiyi(Clone)");
        GameObject star = Tagged("Star")[0], gold = Tagged("Gold")[0], exit = Tagged("OutDoor")[0];
        Host.Hit(Missile, star);
        Host.Hit(Missile, gold);
        Assert.Equal((1, 100, 1), (GameLevelScr.starNumGlobal, GameLevelScr.Score, GameLevelScr.goldCount));
        // Collected stars and gold are retagged StarOut and GoldOut, so a second contact does not
        // count them again.
        Assert.Equal(("StarOut", "GoldOut"), (star.tag, gold.tag));
        Host.Hit(Missile, Plate(5));
        // Plate 5 sets the missile's velocity to (3, 3).
        Assert.Equal(new Vector2(3, 3), Missile.GetComponent<Rigidbody2D>().velocity);
        Host.Hit(Missile, Tagged("InDoor")[0]);
        // The portal moves the missile to the exit's x and mirrors its x velocity, from (3, 3) to
        // (−3, 3).
        Assert.Equal(exit.transform.position.x, Missile.transform.position.x, 0.01f);
        Assert.Equal(new Vector2(-3, 3), Missile.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void BossHitAlongTheLevelsPathWinsAndShowsTheWinScreen()
    {
        ByCard(1);
        // Marks the log length, so the error check at the end only reads lines logged after this
        // point.
        int logged = Log.Count;
        // Level 1 is the furthest reached here, so its four help pages must be clicked through
        // before firing.
        for (int i = 0; i < 4; i++) Do("click Canvas/Help(Clone)/ScrollRect OnHelp 1");
        int coins = StarSceneScr.CanCountGlobal;
        Do("tap Player_xiyi(Clone)");
        // Three seconds of simulated contacts let the missile follow the level's path to the boss.
        Fly(3, "Star", "Gold", "FanTan", "BOSS");
        int score = GameLevelScr.Score;
        Assert.InRange(score, 200, 300);
        Assert.Equal((3, 1), (GameLevelScr.starNumGlobal, GameLevelScr.rebondCount));
        // The win saves the next level as reached (gameSave 2), the level's best score and its
        // three stars.
        Assert.Equal((2, score, 3), (PlayerPrefs.GetInt("gameSave"), PlayerPrefs.GetInt("ScoreArr1"), PlayerPrefs.GetInt("LevelStar1")));
        // One coin per full 100 of score, by integer division: a score of 250 gives 2.
        Assert.Equal(coins + score / 100, PlayerPrefs.GetInt("CanCount"));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("AchOneShotCount"), PlayerPrefs.GetInt("AchStarCount")));
        Assert.True(Logged("key = score  ++|Value = " + score));
        Do("wait 1.1");
        Assert.Equal(score.ToString(), TextOf("Canvas/Win(Clone)/Score"));
        Assert.Equal("×" + score / 100, TextOf("Canvas/Win(Clone)/windd/Can/Text"));
        Assert.True(Find("Canvas/Win(Clone)/Star/Star3").activeSelf);
        // The win screen's first place comes from the server, so the test waits for the rank
        // callback first.
        Until(() => Logged("_getRankCallBack"));
        Do("wait 0.1");
        // First place is at least the player's own score, which was just sent.
        Assert.InRange(int.Parse(TextOf("Canvas/Win(Clone)/First/score")), score, 99999);
        Assert.True(Logged("logEvent win_3stars {level=1}"));
        Assert.DoesNotContain(Log.Skip(logged), l => l.StartsWith("Error:"));
    }

    [Fact]
    public void StarsFromScoreShownAndTheBestKept()
    {
        ByCard(1);
        for (int i = 0; i < 4; i++) Do("click Canvas/Help(Clone)/ScrollRect OnHelp 1");
        // Each tuple is (score set, stars expected, best kept). 99 gives 1 star, 200 gives 3 and
        // 100 gives 2, while the best stays at 3 after the 2-star run.
        foreach (var (score, stars, best) in new[] { (99, 1, 1), (200, 3, 3), (100, 2, 3) })
        {
            Do("tap Player_xiyi(Clone)");
            // The score is set just before the boss hit, so the stars come only from this value.
            GameLevelScr.Score = score;
            Host.Hit(Missile, Tagged("BOSS")[0]);
            Do("wait 1.1");
            Assert.Equal((stars, best), (GameLevelScr.starNumGlobal, StarSceneScr.LevelStarGlobal[0]));
            Assert.Equal(stars, Find("Canvas/Win(Clone)/Star").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
            // The scene is reloaded for the next run.
            Do("scene GameLevels", "wait 0.2");
        }
        // The saved score keeps the highest of the three runs.
        Assert.Equal(200, PlayerPrefs.GetInt("ScoreArr1"));
    }

    [Fact]
    public void PauseStopsTime()
    {
        Level(1);
        Do("tap Player_xiyi(Clone)", "click Canvas/Pause SetActive true");
        var at = Missile.transform.position;
        Do("wait 1");
        // While paused, timeScale is 0 and the missile does not move.
        Assert.Equal((0f, at), (Time.timeScale, Missile.transform.position));
        Do("click Canvas/Pause SetActive false", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(at, Missile.transform.position);
    }

    [Fact]
    public void ExitWindowYesGoesBackToTheMapAndGivingUpIsReported()
    {
        Level(5);
        // Giving up sends both a give_up event and a failTask event with that cause.
        Do("click Canvas/TONGYONG SDKgivegup");
        Assert.True(Logged("logEvent give_up {level=5}") && Logged("logEvent failTask {task=5, cause=give up}"));
        // YES on the Back window leaves the level for the map.
        Do("click Canvas/Back SetActive true", "click Canvas/topUi/UI_Window YESUI");
        Assert.Equal("ChooseLevelScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShowStarShowsTheStarNumbersForThreeSeconds()
    {
        Level(1);
        Do("click Canvas/ShowStar ShowStarNum");
        foreach (var s in Tagged("Star"))
            Assert.Contains(Host.Roots, r => r.name == "Num" + s.GetComponent<PreStar>().GameObjData.StarNum + "(Clone)" && r.transform.position.x == s.transform.position.x);
        // The button is disabled while the numbers show and is enabled again after 3 seconds, when
        // they are gone.
        Assert.False(Find("Canvas/ShowStar").GetComponent<Button>().enabled);
        Do("wait 3");
        Assert.Equal(0, Roots("Num1(Clone)") + Roots("Num2(Clone)") + Roots("Num3(Clone)"));
        Assert.True(Find("Canvas/ShowStar").GetComponent<Button>().enabled);
    }

    [Fact]
    public void UINumberShowsTheMissilesLeftAndTheLevel()
    {
        Level(12);
        var number = Find("Canvas/UINumber");
        // Fresh sprites make every digit image a distinct reference, so the equality below can
        // tell which digit sprite each slot copied.
        foreach (Transform d in number.transform) d.GetComponent<Image>().sprite = new Sprite();
        Sprite Digit(string name) => number.transform.FindChild(name).GetComponent<Image>().sprite;
        Do("wait 0.02");
        // After a frame, the level slots show NumA1 and NumA2 for level 12, and the missiles-left
        // slots copy the NumB sprites.
        Assert.Equal(new[] { Digit("NumB0"), Digit("NumB4"), Digit("NumA1"), Digit("NumA2") },
            new[] { Digit("UIMissileNum10"), Digit("UIMissileNum1"), Digit("UILevelName10"), Digit("UILevelName1") });
    }
}
