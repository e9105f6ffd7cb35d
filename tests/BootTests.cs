// The boot (StarSceneScr.Start through the player's builder), the save reset, stamina, the level grid,
// achievement counts and Data's parsing of the server's and WeChat's messages.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    /// <summary>
    /// Hides GameTest.Save, which always writes checkSave 4 first; this one writes only the pairs
    /// given, so a test can boot with no checkSave or an old one.
    /// </summary>
    static void Save(params (string k, int v)[] prefs) { foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v); }
    /// <summary>
    /// Adds the log handler back after the reset, as the base constructor does after its own. The
    /// saved prefs are expected to survive, since later asserts read them on the next boot.
    /// </summary>
    void Restart() { Host.Reset(); Host.Logged += Log.Add; Boot(); }
    /// <summary>
    /// Lets test JSON use single quotes: {'a':1} becomes {"a":1}. An apostrophe inside a value
    /// would be turned into a quote as well.
    /// </summary>
    static string J(string s) => s.Replace('\'', '"');

    [Fact]
    public void BootLoadsDataSavedProgressAndStartsTheSdk()
    {
        // checkSave 4 marks the save as current, so the other keys are read rather than wiped.
        Save(("checkSave", 4), ("LevelStar2", 3), ("ScoreArr2", 900), ("CarPossess3", 1), ("CanCount", 55), ("CarCode", 3));
        Boot();
        Assert.NotNull(Find("StarSceneScr").GetComponent<StarSceneScr>());
        Assert.Equal(16, Data.LevelDatas.Count);
        Assert.Equal(10, Data.CarData.Count);
        Assert.Equal(Enumerable.Range(1, Data.Achievement.Count), Data.Achievement.Keys.OrderBy(k => k));
        Assert.Equal(new[] { 1, 2, 3, 4 }, Data.Achievement.Values.Select(a => a.Type).Distinct().OrderBy(t => t));
        // LevelStar2 shows up at index 1, so level keys count from 1. ScoreArr2, by contrast, is
        // expected at index 2 on the next lines.
        Assert.Equal(new[] { 0, 3 }, StarSceneScr.LevelStarGlobal.Take(2));
        Assert.Equal(16, StarSceneScr.LevelStarGlobal.Length);
        Assert.Equal(900, StarSceneScr.ScoreArrGlobal[2]);
        // Car 1 is owned even though no CarPossess1 was saved, and CarPossess3 lands at index 3.
        Assert.Equal(new[] { 0, 1, 0, 1, 0 }, StarSceneScr.CarPossess.Take(5));
        Assert.Equal((55, 3, 1), (StarSceneScr.CanCountGlobal, StarSceneScr.CarCodeGlobal, StarSceneScr.gameSaveGlobal));
        // The table loaded at boot is kept before reloading. The NotEqual on "buy" passes only if
        // LoadLanguageTextData assigns a new dictionary rather than refilling this one.
        var chs = Data.LanguageTextData;
        Data.LoadLanguageTextData("EN");
        Assert.Equal(chs.Keys, Data.LanguageTextData.Keys);
        Assert.DoesNotContain(null, chs.Values.Concat(Data.LanguageTextData.Values));
        Assert.NotEqual(chs["buy"], Data.LanguageTextData["buy"]);
        // The logEvent text is the format written by the AnySDKAnalytics stub.
        Assert.True(Logged("StarSDK On") && Logged("[AnySDK] logEvent 1 {test=12345}") && Logged("UserExternalCall("));
        Assert.StartsWith("零", StarSceneScr.StrGlobal);
        NoErrors();
    }

    [Fact]
    public void SecondStartKeepsTheSaveAndAnOldSaveIsWiped()
    {
        Boot();
        // A first boot with no save writes checkSave 4.
        Assert.Equal(4, PlayerPrefs.GetInt("checkSave"));
        Save(("CanCount", 55), ("CarPossess3", 1), ("LevelStar1", 2));
        Restart();
        Assert.Equal((55, 1, 2), (StarSceneScr.CanCountGlobal, StarSceneScr.CarPossess[3], StarSceneScr.LevelStarGlobal[0]));
        // checkSave 3 counts as an old save: the next boot wipes progress, keeps car 1, writes
        // checkSave 4 again and saves CanCount as 0.
        Save(("checkSave", 3));
        Restart();
        Assert.Equal((0, 0, 0), (StarSceneScr.CanCountGlobal, StarSceneScr.CarPossess[3], StarSceneScr.LevelStarGlobal[0]));
        Assert.Equal((1, 4, 0), (StarSceneScr.CarPossess[1], PlayerPrefs.GetInt("checkSave"), PlayerPrefs.GetInt("CanCount")));
        NoErrors();
    }

    /// <summary>
    /// Both times come from DateTime.Now, so they are compared within two seconds.
    /// </summary>
    static void Near(DateTime want, DateTime got) => Assert.InRange((got - want).TotalSeconds, -2, 2);

    [Fact]
    public void StaminaRules()
    {
        PhysicalPower.isTimeGoing = false;
        PhysicalPower.PhysicalPowerStar();
        Assert.Equal(20, PhysicalPower.PowerValue);
        Assert.True(PlayerPrefs.HasKey("PlayerPowerMonth"));
        Assert.Equal("MAX", PhysicalPower.GetPowerTimeOnStr());
        var t0 = DateTime.Now;
        PhysicalPower.PowerReduce(3);
        Assert.True(PhysicalPower.isTimeGoing);
        Assert.Equal(17, PhysicalPower.PowerValue);
        // Each missing point takes five minutes: 3 spent gives 15 minutes, and one more gives 20.
        Near(t0.AddMinutes(15), PhysicalPower.RecoverPowerTime);
        PhysicalPower.PowerReduce(1);
        Near(t0.AddMinutes(20), PhysicalPower.RecoverPowerTime);
        PhysicalPower.PhysicalPowerStar();
        Assert.Equal(16, PhysicalPower.PowerValue);
        // After a restart the power is read back as 16. The clock shows the time left to the next
        // single point, just under 5:00.
        Assert.Matches("^4:5[89]$", PhysicalPower.GetPowerTimeOnStr());
        PhysicalPower.PowerAddByMoney(2);
        Assert.Equal(18, PhysicalPower.PowerValue);
        // Buying 2 brings the power to 18, which leaves 2 missing and so 10 minutes.
        Near(t0.AddMinutes(10), PhysicalPower.RecoverPowerTime);
        PhysicalPower.recoverTime = TimeSpan.FromSeconds(365);
        // 365 seconds shows as minutes:seconds, "1:05".
        Assert.Equal("1:05", PhysicalPower.GetPowerTimeOnStr());
        PhysicalPower.PowerAdd(5);
        Assert.Equal(20, PhysicalPower.PowerValue);
        Assert.Equal("MAX", PhysicalPower.GetPowerTimeOnStr());
        // Spending more than is left floors the power at 0, and buying past the maximum caps it at
        // 20 and stops the timer.
        PhysicalPower.PowerReduce(25);
        Assert.Equal(0, PhysicalPower.PowerValue);
        PhysicalPower.PowerAddByMoney(30);
        Assert.Equal(20, PhysicalPower.PowerValue);
        Assert.False(PhysicalPower.isTimeGoing);
        Near(DateTime.Now, PhysicalPower.RecoverPowerTime);
    }

    [Fact]
    public void ObjdataToArrReadsRowsOfTen()
    {
        // Builds "{0,...,9},{10,...,19},..." for 17 rows, so a[r,c] is r*10+c: a[5,9] is 59 and
        // a[16,9] is 169.
        var s = string.Join(",", Enumerable.Range(0, 17).Select(r => "{" + string.Join(",", Enumerable.Range(r * 10, 10)) + "}"));
        var a = LevelData.ObjdataToArr(s);
        Assert.Equal((17, 10), (a.GetLength(0), a.GetLength(1)));
        Assert.Equal((0, 59, 169), (a[0, 0], a[5, 9], a[16, 9]));
        Data.LoadJsonData();
        foreach (var level in Data.LevelDatas.Values)
        {
            // Non-zero cells are ids into GameObjDatas; every level must hold exactly one object
            // of type 3 and one of type 2.
            var types = LevelData.ObjdataToArr(level.Objdata).Cast<int>().Where(c => c > 0).Select(c => Data.GameObjDatas[c].Type).ToList();
            Assert.Equal((1, 1), (types.Count(t => t == 3), types.Count(t => t == 2)));
        }
    }

    [Fact]
    public void AchievementCounts()
    {
        Save(("checkSave", 4), ("LevelStar1", 3), ("LevelStar2", 2), ("LevelStar16", 3));
        Boot();
        Achievement.GetDengLuCount();
        // A second call on the same day adds nothing.
        Achievement.GetDengLuCount();
        Assert.Equal(1, Achievement.DengLuCountGlobal);
        // An earlier day in yyyyMMdd form makes the next call count a new login day.
        Save(("AchDengLuDay", 20000101));
        Achievement.GetDengLuCount();
        Assert.Equal(2, Achievement.DengLuCountGlobal);
        Achievement.GetOneShotWinCount(2, 1);
        Assert.Equal(0, Achievement.OneShotCountGlobal);
        Achievement.GetOneShotWinCount(1, 1);
        Achievement.GetStarCount();
        Achievement.GetLostCount(3);
        Restart();
        // After the restart the counts come back from the prefs. A star count of 2 matches the two
        // levels saved with three stars.
        Assert.Equal((2, 2, 1, 1), (Achievement.StarCountGlobal, Achievement.DengLuCountGlobal, Achievement.OneShotCountGlobal, Achievement.LoseCountGlobal));
    }

    [Fact]
    public void DataReadsRankingsAndPlayerMessages()
    {
        Data.DynamicLoadRaingListData(J("{'content':{'rank':[{'unionId':'u1','score':900,'userHeadUrl':'http://h/1.png','nickName':'Ann'}," +
            "{'unionId':'u2','score':500,'userHeadUrl':'','nickName':'Bob'}],'playerRank':{'rank':2,'score':500}}}"));
        var r = Data.RaingListData;
        // Rankings are keyed by rank, starting at 1.
        Assert.Equal((2, 1, "u1", 900, "http://h/1.png", "Ann"), (r.Count, r[1].Ranking, r[1].unionId, r[1].Score, r[1].IconAdress, r[1].Name));
        Assert.Equal((2, "Bob", 500), (r[2].Ranking, r[2].Name, r[2].Score));
        // The player's rank and score are kept as text.
        Assert.Equal(("2", "500"), (Data.PlayerRaing["rank"], Data.PlayerRaing["score"]));
        // An empty rank list clears the earlier entries.
        Data.DynamicLoadRaingListData(J("{'content':{'rank':[],'playerRank':{'rank':0,'score':0}}}"));
        Assert.Empty(Data.RaingListData);
        Assert.Equal("0", Data.PlayerRaing["rank"]);
        Data.DynamicLoadPlayerMsgData(J("{'user_info':{'openid':'o1','nickname':'Ann','sex':1,'headimgurl':'http://h/1.png','privilege':[]}}"));
        // A key absent from the message reads as null.
        Assert.Equal(("o1", "Ann", "http://h/1.png", null), (Data.PlayerMsg["openid"], Data.PlayerMsg["nickname"], Data.PlayerMsg["headimgurl"], Data.PlayerMsg["unionid"]));
        StarSDK.TestUserInfo("o2", "Bob", "1", "p", "c", "CN", "http://h/2.png", "u2");
        // Only four fields are kept from the SDK's user info, in this order.
        Assert.Equal(new[] { "openid=o2", "nickname=Bob", "unionid=u2", "headimgurl=http://h/2.png" }, Data.PlayerMsg.Select(p => p.Key + "=" + p.Value));
    }
}
