// The SDK (back key, callbacks, ads), the music player, the data helpers, legacy placement and the small behaviours.
using System.IO;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class SdkTests : GameTest
{
    /// <summary>
    /// Sets the static level number after Boot and before the scene command, so the value is
    /// already in place when GameLevels loads.
    /// </summary>
    void Level(int n) { Boot(); ChooseLevelScene.LevelNumGlobal = n; Do("scene GameLevels"); }
    static float Turned(GameObject go, float secs)
    {
        float z0 = go.transform.eulerAngles.z;
        Host.Run(secs);
        // Wraps the change in z into the range -180 to 180, so a turn across 0 still reads
        // correctly: from 350 to 20, (20 - 350) % 360 = -330, plus 540 is 210, % 360 is 210, and
        // minus 180 gives 30. A net turn of more than 180 degrees in one run reads as a turn the
        // other way.
        return ((go.transform.eulerAngles.z - z0) % 360 + 540) % 360 - 180;
    }

    [Fact]
    public void BackKeyOpensExitWindow_YesQuitsWithSdkExit_NoCloses()
    {
        Boot();
        Do("key escape");
        var ex = Find("Canvas/UIWindowEx(Clone)").GetComponent<UIWindowEx>();
        // Escape opens the exit window as type 1, with its top text and body text taken from the
        // language table under escGameTop and escGame.
        Assert.Equal((1, Data.LanguageTextData["escGameTop"], Data.LanguageTextData["escGame"]), (ex.Type, ex.TopText.text, ex.Text.text));
        Do("click Canvas/UIWindowEx(Clone) NoButton");
        Assert.Null(Host.Find("Canvas/UIWindowEx(Clone)"));
        Do("key escape");
        // Forcing an unknown type sends Yes down the branch that only logs. The window can still
        // be found afterwards and no quit is requested.
        Find("Canvas/UIWindowEx(Clone)").GetComponent<UIWindowEx>().Type = 2;
        Do("click Canvas/UIWindowEx(Clone) YesButton", "click Canvas/UIWindowEx(Clone) NoButton");
        Assert.True(Logged("UIWindowEx Type not find!") && Host.Find("Canvas/UIWindowEx(Clone)") != null && !Host.QuitRequested);
        // With type 1 restored, Yes requests the quit and logs the SDK exit call.
        Find("Canvas/UIWindowEx(Clone)").GetComponent<UIWindowEx>().Type = 1;
        Do("click Canvas/UIWindowEx(Clone) YesButton");
        Assert.True(Host.QuitRequested);
        Assert.True(Logged("[AnySDK] user callFuncWithParam exit"));
    }

    [Fact]
    public void SdkCallbacks_UserInitAnswer_AndAds()
    {
        Boot();
        // Right after boot the global callback string starts with the initial prefix. A
        // UserExternalCall message carrying JSON code "1" replaces that prefix with the code.
        Assert.StartsWith("零 ：回调：", StarSceneScr.StrGlobal);
        Find("StarSceneScr").SendMessage("UserExternalCall", "{\"code\":\"1\",\"msg\":\"init fail\"}");
        Assert.StartsWith("1 ：回调：", StarSceneScr.StrGlobal);
        UIMaid.LostShowAds();
        // One frame lets the ads window appear before its buttons are clicked.
        Host.Frame();
        Do("click Canvas/LostShowAds(Clone) ShowAdsButton");
        // Only the second button reaches the SDK. The first one logs neither a showAds call nor an
        // AdsExternalCall.
        Assert.False(Logged("showAds") || Logged("AdsExternalCall"));
        Do("click Canvas/LostShowAds(Clone) ShowAdsButton2");
        Assert.True(Logged("[AnySDK] showAds AD_TYPE_FULLSCREEN 1"));
        // The fullscreen ad call answers through AdsExternalCall with code 4.
        Assert.True(Logged("AdsExternalCall({\"code\":\"4\""));
        NoErrors();
    }

    [Fact]
    public void MusicPlayer_PlayStopPause_AndVolumeWhilePlaying()
    {
        Level(3);
        var bgm = Find("AudioAdministrator").GetComponent<AudioSource>();
        Do("gui Player music");
        Assert.True(bgm.isPlaying);
        // Starting playback sets the volume to 0.5, whatever value the source had before.
        Assert.Equal(0.5f, bgm.volume);
        Do("gui 0.3");
        Assert.Equal(0.3f, bgm.volume);
        Do("gui Pause Music");
        Assert.False(bgm.isPlaying);
        // While paused, a new slider value of 0.8 is ignored and the volume stays at 0.3, so
        // volume changes only apply during playback.
        Do("gui 0.8");
        Assert.Equal(0.3f, bgm.volume);
        Do("gui Player music");
        Assert.True(bgm.isPlaying);
        Do("gui Stop Music");
        Assert.False(bgm.isPlaying);
    }

    [Fact]
    public void DataHelpers_ReadFiles_AndAnswerWhenMissing()
    {
        string obj(int id) => "{\"ID\":" + id + ",\"Type\":4,\"Rotation\":90,\"Icon\":\"Ggang\"}";
        string dataDir = Path.Combine(Application.dataPath, "DATA"), res = Path.Combine(Application.dataPath, "Resources");
        // Records which directories are missing now, so the finally block deletes only the ones
        // this test creates.
        bool madeData = !Directory.Exists(dataDir), madeLocal = !Directory.Exists("DATA");
        Directory.CreateDirectory(dataDir);
        Directory.CreateDirectory("DATA");
        // The files sit in three places: DATA under Application.dataPath, DATA under the working
        // directory, and Resources. Index 3 is Test.json, the file LoadJsonFromFile reads.
        var files = new[] { Path.Combine(dataDir, "sdkObjs.json"), "DATA/sdkLocal.json", Path.Combine(res, "DATA/sdkCrlf.json"), Path.Combine(res, "Test.json"), Path.Combine(res, "sdkObj.json"), Path.Combine(res, "sdkLines.json") };
        // One JSON object per line. The loader turns each line into an entry, so IDs 7 and 8 come
        // back in file order.
        File.WriteAllText(files[0], obj(7) + "\n" + obj(8) + "\n");
        File.WriteAllText(files[1], "first\nsecond\n");
        // CRLF line endings must split into "a" and "b" with no trailing carriage return.
        File.WriteAllText(files[2], "a\r\nb");
        File.WriteAllText(files[3], "{\"gameName\":\"Bounce\",\"version\":\"1.0\",\"isStereo\":true,\"statusList\":[{\"name\":\"x\",\"id\":3}]}");
        File.WriteAllText(files[4], obj(5));
        File.WriteAllText(files[5], obj(1) + "\n" + obj(2) + "\n" + obj(3) + "\n");
        try
        {
            var objs = JsonLoader.JsonLoaderOfGameObjData("sdkObjs");
            Assert.Equal(new[] { 7, 8 }, objs.Select(o => o.ID));
            Assert.Equal((4, 90, "Ggang"), (objs[1].Type, objs[1].Rotation, objs[1].Icon));
            Assert.Equal(new[] { "first", "second" }, JsonLoader.JsonLoadOnString("sdkLocal"));
            Assert.Equal(new[] { "a", "b" }, JsonLoader.JsonLoadByString("sdkCrlf"));
            // CarData is not written here; it comes from the resources the game already has.
            Assert.StartsWith("{\"CarData\"", JsonLoader.JsonLoadByString("CarData")[0]);
            var status = LoadJson.LoadJsonFromFile();
            Assert.Equal(("Bounce", true, "x", 3), (status.gameName, status.isStereo, status.statusList[0].name, status.statusList[0].id));
            Assert.Equal(5, LoadJson.LoadJsonFile("sdkObj").ID);
            // LoadJsonByArr returns null for a file that holds a single object.
            Assert.Null(LoadJson.LoadJsonByArr("sdkObj"));
            LoadJson.TestJson("sdkLines");
            // TestJson writes exactly these first five log entries: a marker, the first line
            // without its opening brace, the whole second line, -1, and a type name.
            Assert.Equal(new[] { "123", obj(1).Substring(1), obj(2), "-1", "GameObjData" }, Log.Take(5));
            Assert.Null(JsonLoader.JsonLoaderOfGameObjData("sdkNone"));
            Assert.Null(JsonLoader.JsonLoadOnString("sdkNone"));
            Assert.Null(JsonLoader.JsonLoadByString("sdkNone"));
            Assert.Null(LoadJson.LoadJsonFile("sdkNone"));
            Assert.Null(LoadJson.LoadJsonByArr("sdkNone"));
            // Each missing file makes its loader return null. The log entries after the first
            // seven are exactly these three not-found messages.
            Assert.Equal(new[] { "can't find sdkNone!", "can't find DATA/sdkNone.json!", "can't find sdkNone" }, Log.Skip(7));
            File.Delete(files[3]);
            // Once Test.json is deleted, LoadJsonFromFile returns null instead of throwing.
            Assert.Null(LoadJson.LoadJsonFromFile());
        }
        finally
        {
            // Cleanup runs even when an assertion fails, so later runs do not pick up stale files.
            foreach (var f in files) File.Delete(f);
            if (madeData) Directory.Delete(dataDir);
            if (madeLocal) Directory.Delete("DATA");
        }
    }

    [Fact]
    public void LegacyPlacement_InsObjData_FanTanData_InsObj()
    {
        Level(3);
        var ins = Find("INSOBJ").GetComponent<INSOBJ>();
        // The instance prefab fields and the static prefab fields hold the same objects.
        Assert.Equal(new[] { ins.SoilObj, ins.BOSSObj, ins.PlayerObj, ins.ConFanTanObj, ins.StarObj }, new[] { INSOBJ.PreSoilObj, INSOBJ.PreBOSSObj, INSOBJ.PrePlayerObj, INSOBJ.PreConFanTanObj, INSOBJ.PreStarObj });
        Assert.Equal((1, 1, "Ggang", "chilun"), (ObjData.ID, ObjData.Type, ObjData.Icon, ObjData.PartsIcon));
        // In the asserts that follow, ID 6 gives type 4 with rotation 90. The expected positions
        // in this test fit x = 0.6·9 + 0.3 = 5.7 and y = 9.9 − 0.6·16 = 0.3. The z value of -1
        // picks out this placement among the roots.
        INSOBJ.InsObjs(6, 9, 16, -1);
        Assert.Equal((6, 4, 90f, 1, 1), (INSOBJ.ID, INSOBJ.Type, INSOBJ.Rotation, INSOBJ.AutoMove, ObjData.FanTanMove));
        var placed = Host.Roots.Single(r => r.name == "ConFanTanPine(Clone)" && r.transform.position.z == -1);
        Assert.Equal(new Vector3(5.7f, 0.3f, -1), placed.transform.position);
        Assert.Equal(90f, placed.transform.eulerAngles.z, 3);
        // An unknown ID 99 falls back to type 1 and places Soil. Cell (0, 0) lands at (0.3, 9.9).
        INSOBJ.InsObjs(99, 0, 0, -2);
        Assert.Equal((99, 1), (INSOBJ.ID, INSOBJ.Type));
        Assert.Contains(Host.Roots, r => r.name == "Soil(Clone)" && r.transform.position == new Vector3(0.3f, 9.9f, -2));
        // The same spacing applies here: column 1 and row 15 give 0.9 and 9.9 − 9 = 0.9.
        GameLevelScr.InsObj(INSOBJ.PreStarObj, 1, 15, -3);
        Assert.Contains(Host.Roots, r => r.name == "star(Clone)" && r.transform.position == new Vector3(0.9f, 0.9f, -3));
        FanTanData.ObjData(3);
        Assert.Equal((3, 1, 1, 1), (FanTanData.ID, FanTanData.Type, FanTanData.FanTanMove, FanTanData.HowToMove));
    }

    [Fact]
    public void LevelBehaviours_Turning_Camera_Coordinates_MoveType()
    {
        Level(10);
        Find("Main Camera").GetComponent<Camera>().orthographicSize = 1;
        Find("Main Camera").AddComponent<GameCamera>();
        Host.Frame();
        // GameCamera replaces the size of 1 with 5 divided by twice the 1080/1920 ratio, so 5 /
        // 1.125 ≈ 4.444.
        Assert.Equal(5f / (2 * 1080f / 1920f), Find("Main Camera").GetComponent<Camera>().orthographicSize, 4);
        // The Light turns +35 degrees in one second. InDoor turns -60 degrees in half a second.
        Assert.Equal(35f, Turned(Find("Light"), 1), 1);
        Assert.Equal(-60f, Turned(Find("InDoor(Clone)"), 0.5f), 1);
        Do("key a");
        // Key A logs the world position and its viewport position. The viewport point is the
        // centre of the view.
        Assert.True(Logged("世界坐标(2.8, 5.1, 0.0)") && Logged("世界坐标→视口坐标(0.5, 0.5, 0.0)"));
        var parent = new GameObject("Parent");
        parent.transform.position = new Vector3(1, 2, 0);
        // The offset and rotation on the parent make the Light's local coordinates differ from
        // world ones. The coroutine must still end exactly at the Plane's world position within
        // half a second at speed 100.
        parent.transform.Rotate(0, 0, 30);
        var light = Find("Light");
        light.transform.SetParent(parent.transform);
        Find("MoveType").GetComponent<MoveType>().StartCoroutine(MoveType.MoveByLineOnParent(light, Find("Plane"), 100));
        Host.Run(0.5f);
        Assert.Equal(Find("Plane").transform.position, light.transform.position);
        UIMaid.LoadingUI();
        // The missile in the loading UI turns 50 degrees per second.
        Assert.Equal(50f, Turned(Find("Canvas/LoadingUI(Clone)/Missile"), 1), 1);
    }

    [Fact]
    public void MissileBomb_SoundTimerAndPlayerHitFlags()
    {
        Level(3);
        // The short wait lets the level settle before the tap sets the fire flag.
        Do("wait 0.2", "tap Player_xiyi(Clone)");
        Assert.True(PrePlayer.isFireTouchKis);
        Do("hit Player_xiyi(Clone) Missile(Clone)");
        Assert.False(PrePlayer.isFireTouchKis);
        // The first hit only clears the fire flag. The second hit sets both the been-hit flag and
        // the fire flag.
        Do("hit Player_xiyi(Clone) Missile(Clone)");
        Assert.True(PrePlayer.isKaiBeenHit && PrePlayer.isFireTouchKis);
        // A missile striking soil spawns a bomb that is already playing its sound.
        Do("hit Missile(Clone) Soil(Clone)");
        var bomb = Find("MissileBomb(Clone)");
        Assert.True(bomb.GetComponent<AudioSource>().isPlaying);
        PrePlayer.isFireTouchKis = false;
        Do("click MissileBomb(Clone) PlayerStopHitAim");
        // PlayerStopHitAim clears the been-hit flag and sets the fire flag again, even after the
        // flag was cleared by hand.
        Assert.False(PrePlayer.isKaiBeenHit || !PrePlayer.isFireTouchKis);
        Do("wait 2");
        // The bomb destroys itself within two seconds. Unity's overloaded == treats the destroyed
        // object as null.
        Assert.True(bomb == null);
    }

    [Fact]
    public void SpinAnimation_IdleHitAndSpawnsSpinePrefab()
    {
        Boot();
        Do("scene CarPetPark", "wait 0.1");
        var spin = Find("Canvas/SpinAnimation").GetComponent<SpinAnimation>();
        Assert.Equal("idle", spin.Player_xiaoji.state.GetCurrent(0).AnimationName);
        // texBut switches track 0 from idle to hit. ddd spawns a car prefab that carries a
        // SkeletonAnimation.
        Do("click Canvas/SpinAnimation texBut");
        Assert.Equal("hit", spin.Player_xiaoji.state.GetCurrent(0).AnimationName);
        Do("click Canvas/SpinAnimation ddd");
        Assert.NotNull(Find("che_001(Clone)").GetComponent<SkeletonAnimation>());
    }
}
