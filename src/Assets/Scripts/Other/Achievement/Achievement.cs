/*
 * Keeps four achievement counters, each mirrored in its own PlayerPrefs key. LoadAchievement
 * copies all four stored values into the static fields. Each Get method changes one field and
 * writes it back at once. The login, loss and one-shot counts add one to the stored value, not to
 * the field; the three-star count is recounted from StarSceneScr.LevelStarGlobal.
 */
using System;
using UnityEngine;

//成就计数：3星关卡数、登录天数、一击过关次数、失败次数，都存在PlayerPrefs里
public static class Achievement
{
    //3星完成的关卡数
    public static int StarCountGlobal;
    //登录天数（每天只算一次）
    public static int DengLuCountGlobal;
    //一击过关的次数
    public static int OneShotCountGlobal;
    //失败的次数
    public static int LoseCountGlobal;

    /// <summary>
    /// 读取成就数据（开始场景调用）
    /// </summary>
    public static void LoadAchievement()
    {
        StarCountGlobal = PlayerPrefs.GetInt("AchStarCount", 0);
        DengLuCountGlobal = PlayerPrefs.GetInt("AchDengLuCount", 0);
        OneShotCountGlobal = PlayerPrefs.GetInt("AchOneShotCount", 0);
        LoseCountGlobal = PlayerPrefs.GetInt("AchLoseCount", 0);
    }

    /// <summary>
    /// 登录计数：同一天只算一次，最后登录的日期存为yyyymmdd
    /// </summary>
    public static void GetDengLuCount()
    {
        DateTime now = DateTime.Now;
        // Packs the date into one int as year * 10000 + month * 100 + day, so two calls on the
        // same day give equal values.
        int today = now.Year * 10000 + now.Month * 100 + now.Day;
        if (PlayerPrefs.GetInt("AchDengLuDay", 0) == today)
        {
            return;
        }
        PlayerPrefs.SetInt("AchDengLuDay", today);
        // The stored count is incremented, not the field, so this is correct even if
        // LoadAchievement never ran.
        DengLuCountGlobal = PlayerPrefs.GetInt("AchDengLuCount", 0) + 1;
        PlayerPrefs.SetInt("AchDengLuCount", DengLuCountGlobal);
    }

    /// <summary>
    /// 失败计数
    /// </summary>
    /// <param name="level">失败的关卡</param>
    public static void GetLostCount(int level)
    {
        // The level argument is not read; only the total goes up.
        LoseCountGlobal = PlayerPrefs.GetInt("AchLoseCount", 0) + 1;
        PlayerPrefs.SetInt("AchLoseCount", LoseCountGlobal);
    }

    /// <summary>
    /// 一击过关计数：只有第一发导弹就过关才算
    /// </summary>
    /// <param name="missileNum">这关发射的导弹数</param>
    /// <param name="level">过关的关卡</param>
    public static void GetOneShotWinCount(int missileNum, int level)
    {
        // Only exactly one missile counts; zero or several return without writing anything.
        if (missileNum != 1)
        {
            return;
        }
        OneShotCountGlobal = PlayerPrefs.GetInt("AchOneShotCount", 0) + 1;
        PlayerPrefs.SetInt("AchOneShotCount", OneShotCountGlobal);
    }

    /// <summary>
    /// 3星完成时：重新数一遍3星的关卡
    /// </summary>
    public static void GetStarCount()
    {
        int count = 0;
        // With a null array the count stays 0, and 0 is still written to the stored value.
        if (StarSceneScr.LevelStarGlobal != null)
        {
            for (int i = 0; i < StarSceneScr.LevelStarGlobal.Length; i++)
            {
                // Each entry with 3 or more stars counts as one level.
                if (StarSceneScr.LevelStarGlobal[i] >= 3)
                {
                    count++;
                }
            }
        }
        StarCountGlobal = count;
        PlayerPrefs.SetInt("AchStarCount", StarCountGlobal);
    }
}
