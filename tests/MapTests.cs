// The tourist login, the level map (ChooseLevelScene), stamina, achievements, options, windows and toasts,
// sound and the help screen, all from the player's ChooseLevelScene builder and the UI prefabs.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>
    /// Component of the object at the path. It is used for Buttons, Sliders, Animators and other
    /// parts.
    /// </summary>
    static T C<T>(string path) => Find(path).GetComponent<T>();
    static bool On(string path) => Find(path).activeSelf;
    /// <summary>
    /// True when the path no longer resolves to an object.
    /// </summary>
    static bool Gone(string path) => Host.Find(path) == null;
    // ImageUI's KeyNotFoundException for a tourist (no headimgurl before a WeChat login) is the game's own.
    void Clean() => Assert.DoesNotContain(Log, l => l.StartsWith("Error:") && !l.Contains("'headimgurl'"));
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void TouristLoginOpensTheWindowAndYesGoesToTheMap()
    {
        Boot();
        // Clicking tourist login opens a window with the tourist title and text.
        Do("click LogIn YouKeDengLu");
        var w = C<UIWindow>("Canvas/UI_Window(Clone)");
        Assert.Equal((Data.LanguageTextData["touristTop"], Data.LanguageTextData["touristDoc"]), (w.TopText.text, w.Text.text));
        // ButtonType 1 carries the scene that YES opens.
        Assert.Equal((1, "ChooseLevelScene"), (w.ButtonType, w.ButtonToString));
        Do("click Canvas/UI_Window(Clone) YESUI", "wait 0.1");
        Assert.Equal("ChooseLevelScene", Scene);
        // YES closes the window and logs YESpc.
        Assert.True(Gone("Canvas/UI_Window(Clone)") && Logged("YESpc"));
        Clean();
    }

    [Fact]
    public void MapShowsSavedProgressCountsTheLoginDayAndPages()
    {
        // Levels 1 to 10 are reached, level 1 has three stars and level 2 has one.
        Save(("gameSave", 10), ("LevelStar1", 3), ("LevelStar2", 1));
        ToMap();
        // Path to a level button, or to one of its children when a child is given.
        string B(int i, string child = null) => "Canvas/ListObj/Level" + i + (child == null ? "" : "/" + child);
        Assert.Equal("10", TextOf(B(10, "LevelNum")));
        // Reached levels hide their lock and show their star row; level 11 is locked and has no
        // stars.
        Assert.True(!On(B(10, "Lock")) && On(B(11, "Lock")) && On(B(10, "DackStar")) && !On(B(11, "DackStar")));
        Assert.False(C<Button>(B(11)).interactable);
        // Only the furthest reached level plays its animation.
        Assert.True(C<Animator>(B(10)).enabled && !C<Animator>(B(9)).enabled);
        // One star shows only the left star; three stars include the right one; level 3 has no
        // stars saved and shows none.
        Assert.True(On(B(1, "DackStar/StarR")) && On(B(2, "DackStar/StarL")) && !On(B(2, "DackStar/StarM")) && !On(B(3, "DackStar/StarL")));
        Assert.True(!On("Canvas/ListObj/Line") && On("Canvas/ListObj/Line (9)"));
        // The path line up to the furthest level is white, and the next one is gray.
        Assert.Equal((Color.white, Color.gray), (C<Image>("Canvas/ListObj/Line (9)").color, C<Image>("Canvas/ListObj/Line (10)").color));
        Assert.Equal(-4f, Find("Canvas/ListObj").transform.position.y, 3);
        Assert.True(!On("Canvas/ChooseSceneTriScr/Door10/lock") && On("Canvas/ChooseSceneTriScr/Door11/lock"));
        // The locked level's button is not interactable, so the click is refused.
        Assert.False(Commands.Run("click " + B(11) + " LevelChange"));
        Do("click " + B(10) + " LevelChange");
        Assert.Equal("10", TextOf("Canvas/ReadyToLevelUI(Clone)/LevelNumObj"));
        // The first map visit counts one login day; reloading the map the same day keeps it at 1.
        Assert.Equal((1, 1), (Achievement.DengLuCountGlobal, PlayerPrefs.GetInt("AchDengLuCount")));
        Do("scene ChooseLevelScene", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("AchDengLuCount"));

        var pages = C<ScrollRect>("Canvas/UIChooseScene");
        // Three forward steps end on the last page. With three pages, the positions are 0, 0.5 and
        // 1 for pages 1 to 3.
        Do("click Canvas/UIChooseScene ChangDrag false", "click Canvas/UIChooseScene ChangDrag false", "click Canvas/UIChooseScene ChangDrag false");
        Assert.Equal(("3/3", 1f), (TextOf("Canvas/UIChooseScene/PageNum"), pages.horizontalNormalizedPosition));
        Do("click Canvas/UIChooseScene ChangDrag true");
        Assert.Equal(("2/3", 0.5f), (TextOf("Canvas/UIChooseScene/PageNum"), pages.horizontalNormalizedPosition));
        // A small drag snaps back to the first page at position 0.
        Do("drag Canvas/UIChooseScene 0.2");
        Assert.Equal(("1/3", 0f), (TextOf("Canvas/UIChooseScene/PageNum"), pages.horizontalNormalizedPosition));
        Clean();
    }

    [Fact]
    public void StaminaIsShownAndSpentAndTheLastLevelOpensTheClearedWindow()
    {
        ToMap();
        // Full stamina shows 20 and MAX.
        Assert.Equal(("20", "MAX", 20f), (TextOf("Canvas/UIPhsicalPower/PowerText"), TextOf("Canvas/UIPhsicalPower/Time"), C<Slider>("Canvas/UIPhsicalPower/Slider").value));
        ChooseLevelScene.LevelNumGlobal = 16;
        // From level 16, the next-level button opens the cleared window and neither advances nor
        // spends stamina.
        Do("click Canvas/SecneChance LevelButton 1");
        Assert.Equal(Data.LanguageTextData["clearAllLevelTop"], TextOf("Canvas/UI_Window(Clone)/TopText"));
        Assert.Equal((16, 20), (ChooseLevelScene.LevelNumGlobal, PhysicalPower.PowerValue));
        Do("click Canvas/UI_Window(Clone) YESUI");
        ChooseLevelScene.LevelNumGlobal = 14;
        // From level 14 it advances to 15, spends one point and shows the stamina toast.
        Do("click Canvas/SecneChance LevelButton 1");
        Assert.True(On("Canvas/TimePhysicalPower(Clone)"));
        Assert.Equal((15, 19), (ChooseLevelScene.LevelNumGlobal, PhysicalPower.PowerValue));
        // The scene changes between 1.3 and 1.5 seconds after the click.
        Do("wait 1.3");
        Assert.Equal("ChooseLevelScene", Scene);
        Do("wait 0.2");
        Assert.Equal("GameLevels", Scene);
        Do("scene ChooseLevelScene", "wait 0.1");
        Assert.Equal("19", TextOf("Canvas/UIPhsicalPower/PowerText"));
        // After one point is spent, the recovery timer reads 4:xx or 5:xx.
        Assert.Matches(@"^[45]:\d\d$", TextOf("Canvas/UIPhsicalPower/Time"));
        // Starting a level from its card also spends one point.
        Do("click Canvas/ListObj/Level1 LevelChange", "click Canvas/ReadyToLevelUI(Clone) LevelChange", "wait 0.1");
        Assert.Equal(("GameLevels", 1, 18), (Scene, ChooseLevelScene.LevelNumGlobal, PhysicalPower.PowerValue));
        Clean();
    }

    [Fact]
    public void WithoutPowerNoLevelStartsAndTheNoPowerWindowOpens()
    {
        // The saved power time is 5850 seconds ahead. 5850 mod 300 = 150, so the timer is expected
        // near 2:30 and a point comes after about 150 seconds.
        var t = DateTime.Now.AddSeconds(95 * 60 + 150);
        Save(("PlayerPowerYear", t.Year), ("PlayerPowerMonth", t.Month), ("PlayerPowerDay", t.Day), ("PlayerPowerHour", t.Hour), ("PlayerPowerMinute", t.Minute), ("PlayerPowerSecond", t.Second));
        ToMap();
        Assert.Equal(("0", 0f), (TextOf("Canvas/UIPhsicalPower/PowerText"), C<Slider>("Canvas/UIPhsicalPower/Slider").value));
        Assert.Matches(@"^2:[23]\d$", TextOf("Canvas/UIPhsicalPower/Time"));
        // With 0 power, the button starts nothing and opens the powerOut window.
        Do("click Canvas/SecneChance LevelButton 1", "wait 2");
        Assert.Equal("ChooseLevelScene", Scene);
        Assert.Equal(Data.LanguageTextData["powerOutTop"], TextOf("Canvas/UI_Window(Clone)/TopText"));
        Do("wait 149");
        Assert.Equal("1", TextOf("Canvas/UIPhsicalPower/PowerText")); // one point a recovery step
        ChooseLevelScene.LevelNumGlobal = 1;
        // With one point recovered, the next-level button from level 1 goes to level 2.
        Do("click Canvas/UI_Window(Clone) YESUI", "click Canvas/SecneChance LevelButton 1", "wait 1.6");
        Assert.Equal(("GameLevels", 2), (Scene, ChooseLevelScene.LevelNumGlobal));
        Clean();
    }

    [Fact]
    public void PlayerRefusesACommandMissingItsArgumentOrMeantForAnotherObjectAndGoesOn()
    {
        ToMap();
        // Each of these commands either lacks its argument or names an object that does not take
        // it, so each must be refused.
        foreach (var c in new[] { "gui", "wait", "wait soon", "key", "drag Canvas/UIChooseScene", "drag Canvas 0.5", "type Canvas x", "click Canvas/SecneChance LevelButton one" })
            Assert.False(Commands.Run(c), c);
        // After the refusals, valid commands still run.
        Do("gui 0.3", "wait 0.1");
        Assert.Equal("ChooseLevelScene", Scene);
        Clean();
    }

    [Fact]
    public void AchievementsShowRowsPerPageWithProgress()
    {
        Save(("AchStarCount", 2));
        ToMap();
        Do("click Canvas/TONGYONG/Achieve TextButton");
        // A second click while the window is open is refused.
        Assert.False(Commands.Run("click Canvas/TONGYONG/Achieve TextButton"));
        var rows = Find("Canvas/Achievement(Clone)/Parent").transform;
        Assert.Equal(7, rows.childCount);
        string Row(int i, string p) => rows.GetChild(i).transform.FindChild(p).GetComponent<Text>().text;
        // Progress texts come from the saved count: 2 of 2 for the first goal and 2 of 4 for the
        // next, which puts that slider at 0.5.
        Assert.Equal(("已有2个关卡获得三星评价", "2/2", "获得三星评价的关卡达到4个", "2/4"), (Row(1, "Text"), Row(1, "Slider/Text"), Row(2, "Text"), Row(2, "Slider/Text")));
        Assert.Equal(0.5f, rows.GetChild(2).transform.FindChild("Slider").GetComponent<Slider>().value);
        // Finished rows are white, and unfinished rows and their marks are gray.
        Assert.Equal((Color.white, Color.gray), (rows.GetChild(1).GetComponent<Image>().color, rows.GetChild(2).GetComponent<Image>().color));
        Assert.Equal(Color.gray, rows.GetChild(2).transform.FindChild("markBG/mark").GetComponent<Image>().color);
        Do("wait 2", "click Canvas/TONGYONG/Achieve TextButton", "click Canvas/Achievement(Clone) PageChange 2");
        // The page chosen by PageChange 2 has five rows, and the one chosen by PageChange 0 has
        // five too.
        Assert.Equal(5, rows.childCount);
        Assert.Equal(("1/1", "1/3"), (Row(0, "Slider/Text"), Row(1, "Slider/Text")));
        Do("click Canvas/Achievement(Clone) PageChange 0");
        Assert.Equal(5, rows.childCount);
        // Two close clicks are given before the window is gone.
        Do("click Canvas/Achievement(Clone) DestorySlef", "click Canvas/Achievement(Clone) DestorySlef");
        Assert.True(Gone("Canvas/Achievement(Clone)"));
        Clean();
    }

    [Fact]
    public void OptionsSetMusicAndLanguage()
    {
        ToMap();
        Do("click Canvas/TONGYONG Options");
        Assert.True(C<Toggle>("Canvas/Options(Clone)/ToggleMusic").isOn);
        // Music off pauses the AudioListener and saves 0, and the reopened window shows the toggle
        // off.
        Do("click Canvas/Options(Clone) MusicOn false", "click Canvas/Options(Clone) DestroySelf", "click Canvas/TONGYONG Options");
        Assert.True(AudioListener.pause && PlayerPrefs.GetInt("SystemMusicMark") == 0 && !C<Toggle>("Canvas/Options(Clone)/ToggleMusic").isOn);
        Do("click Canvas/Options(Clone) MusicOn true");
        Assert.True(!AudioListener.pause && PlayerPrefs.GetInt("SystemMusicMark") == 1);
        // After English is chosen, the next window's title is in English; Chinese restores the
        // table text.
        Do("click Canvas/Options(Clone) LanguageEN", "click Canvas/NextWord NextWordButton");
        Assert.Equal("More levels", TextOf("Canvas/UI_Window(Clone)/TopText"));
        Do("click Canvas/Options(Clone) LanguageCHS");
        Assert.Equal("更多关卡", Data.LanguageTextData["moreLevelTop"]);

        // The music button switches the listener's pause back and forth.
        Do("click Canvas/musicbutton music_button");
        Assert.True(AudioListener.pause);
        Do("click Canvas/musicbutton music_button");
        Assert.False(AudioListener.pause);
        var bg = Find("Canvas/OptionUI/bg").GetComponent<RectTransform>();
        // The option bar opens to a height of 300 and closes back to about 104.
        Do("click Canvas/OptionUI OnButton");
        Assert.Equal(300f, bg.sizeDelta.y);
        Do("click Canvas/OptionUI OnButton");
        Assert.Equal(104f, bg.sizeDelta.y, 1);
        // OnEN and OnButter switch the language for the next window; the car code stays 1 in both.
        Do("click Canvas/UI_Window(Clone) NOUi", "click Canvas/langUI OnEN", "click Canvas/langUI OnWindow");
        Assert.Equal(("Leave level", 1), (TextOf("Canvas/UI_Window(Clone)/TopText"), StarSceneScr.CarCodeGlobal));
        Do("click Canvas/UI_Window(Clone) NOUi", "click Canvas/langUI OnButter", "click Canvas/langUI OnWindow");
        Assert.Equal(("退出关卡", 1), (TextOf("Canvas/UI_Window(Clone)/TopText"), StarSceneScr.CarCodeGlobal));
        Clean();
    }

    [Fact]
    public void WindowsAndToastsOpenAndClose()
    {
        ToMap();
        Do("click Canvas/NextWord NextWordButton");
        // The next-word window shows the more-levels text from the language table.
        Assert.Equal(Data.LanguageTextData["moreLevelDoc"], TextOf("Canvas/UI_Window(Clone)/Text"));
        Do("click Canvas/UI_Window(Clone) NOUi");
        // NO closes the window, logs NOpc and stays on the map.
        Assert.True(Gone("Canvas/UI_Window(Clone)") && Logged("NOpc") && Scene == "ChooseLevelScene");
        Do("click Canvas/NextWord NextWordButton", "click Canvas/UI_Window(Clone) YESUI", "wait 0.1");
        Assert.True(Gone("Canvas/UI_Window(Clone)") && Scene == "ChooseLevelScene");

        UIMaid.TextUI("hi", 1);
        // The toast is still there at 2.9 seconds and gone by 3.1.
        Do("wait 2.9");
        Assert.Equal("hi", TextOf("Canvas/TextUI(Clone)/Text"));
        Do("wait 0.2");
        Assert.True(Gone("Canvas/TextUI(Clone)"));

        UIMaid.ShowChanceNum();
        UIMaid.InsShowNumberChance("-1", 1, 2);
        // Each call opens its window, and each must be active half a second later.
        foreach (var open in new Func<GameObject>[] { UIMaid.TimePhysicalPower, UIMaid.LostShowAds, UIMaid.AchievementTextUI, UIMaid.UI_Window_shop, UIMaid.LoadingUI }) open();
        Do("wait 0.5");
        Assert.All(new[] { "TimePhysicalPower", "LostShowAds", "AchText", "UI_Window_shop", "LoadingUI" }, n => Assert.True(On("Canvas/" + n + "(Clone)")));
        // By then the loading missile has turned.
        Assert.NotEqual(0f, Find("Canvas/LoadingUI(Clone)/Missile").transform.eulerAngles.z);
        // The chance text shows the value passed, at y = 2, with its animator on.
        Assert.Equal(("-1", true, 2f), (TextOf("Canvas/ShowPowerChance(Clone)"), C<Animator>("Canvas/ShowPowerChance(Clone)").enabled, Find("Canvas/ShowPowerChance(Clone)").transform.position.y));
        Do("click Canvas/ShowChanceNum(Clone) DestroySelf", "click Canvas/ShowPowerChance(Clone) DestroySelf");
        Assert.True(Gone("Canvas/ShowChanceNum(Clone)") && Gone("Canvas/ShowPowerChance(Clone)"));
        Clean();
    }

    [Fact]
    public void ButtonSoundsPlayAndTheMaidGoesAfterTheClip()
    {
        ToMap();
        Do("click Canvas/NextWord NextWordButton");
        var src = C<AudioSource>("AudioMaid(Clone)");
        Assert.True(src.clip == Resources.Load<AudioClip>("BGM/click") && src.clip.length > 0);
        // The wait string uses the invariant culture, so the decimal point is a dot.
        Do("wait " + (src.clip.length + 0.45f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        // The clone lives past clip length + 0.45 seconds and is gone by + 0.55.
        Assert.False(Gone("AudioMaid(Clone)"));
        Do("wait 0.1");
        Assert.True(Gone("AudioMaid(Clone)") && AudioMaid.PlayAudioEX("fanye").isPlaying);
        var bgm = AudioMaid.PlayAudio("touch", 0);
        // PlayAudio with 0 plays on the AudioMaid object itself, not on a clone.
        Assert.True(bgm == C<AudioSource>("AudioMaid") && bgm.isPlaying && bgm.clip == Resources.Load<AudioClip>("BGM/touch"));
        Clean();
    }

    [Fact]
    public void HelpScreenPagesSnapsAndClosingAllowsFire()
    {
        ToMap();
        Do("click Canvas/ListObj/Level1 LevelChange", "click Canvas/ReadyToLevelUI(Clone) LevelChange", "wait 0.2");
        // Level 1 as the furthest reached opens help on page 1, and fire is blocked.
        Assert.Equal(("1/4", "反弹板可以改变导弹方向"), (TextOf("Canvas/Help(Clone)/Texto"), TextOf("Canvas/Help(Clone)/ScrollRect/ScrollObj/HelpImage (1)/Text")));
        Assert.False(GameLevelScr.isCanFire);
        var scroll = C<ScrollRect>("Canvas/Help(Clone)/ScrollRect");
        Do("drag Canvas/Help(Clone)/ScrollRect 0.6", "wait 1");
        // A drag of 0.6 snaps to page 3. With four pages, the positions are 0, 1/3, 2/3 and 1.
        Assert.Equal(2 / 3f, scroll.horizontalNormalizedPosition, 2);
        Assert.Equal("3/4", TextOf("Canvas/Help(Clone)/Texto"));
        Do("click Canvas/Help(Clone)/ScrollRect OnHelp 1");
        Assert.Equal("4/4", TextOf("Canvas/Help(Clone)/Texto"));
        // Four back steps stop at page 1.
        for (int i = 0; i < 4; i++) Do("click Canvas/Help(Clone)/ScrollRect OnHelp -1");
        Assert.Equal("1/4", TextOf("Canvas/Help(Clone)/Texto"));
        // A step of 3 jumps to the last page at position 1.
        Do("click Canvas/Help(Clone)/ScrollRect OnHelp 3", "wait 1");
        Assert.Equal(1f, scroll.horizontalNormalizedPosition, 2);
        // A forward step on the last page closes help and allows fire.
        Do("click Canvas/Help(Clone)/ScrollRect OnHelp 1");
        Assert.True(Gone("Canvas/Help(Clone)") && GameLevelScr.isCanFire);
        Clean();
    }
}
