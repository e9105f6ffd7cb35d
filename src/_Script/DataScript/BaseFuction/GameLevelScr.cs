/*
 * Runs one level of the game scene. Start resets the shared static state, builds the level grid
 * for ChooseLevelScene.LevelNumGlobal through GameObj, loads the background and spawns one UI shot
 * icon per allowed missile plus one. Each frame, Update refreshes the score text and progress
 * slider, stops time while the pause panel is shown, and consumes isMissileCountChance by flying
 * the next icon to the player. When PreMissile.isWin turns true, waitUI sends the result
 * dictionary to socketTestKK._getRank, waits one second, then builds the win panel and shows stars
 * from starNumGlobal.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;


public class GameLevelScr : MonoBehaviour
{
    /// <summary>
    /// the BG
    /// </summary>
    public GameObject BG;
    /// <summary>
    /// objs
    /// </summary>
    public GameObject Soil;
    public GameObject BOSS;
    public GameObject Player;
    public GameObject FanTan;
    public GameObject FanTan30;
    public GameObject Missile;
    public GameObject Star;
    public GameObject UIYouWin;
    public GameObject UIStar1;
    public GameObject UIStar2;
    public GameObject UIStar3;
    public GameObject UIPause;
    public GameObject MissileRota;
    public GameObject ScoreObj;
    
    /// <summary>
    /// 分数
    /// </summary>
    public static int Score;
    /// <summary>
    /// 可射导弹个数
    /// </summary>
    public static int MissileNum;
    public  static float[] objData;
    /// <summary>
    /// 总射击个数
    /// </summary>
    public static int MissionCount;
    /// <summary>
    /// 每轮出炮
    /// </summary>
    public static GameObject[] UIMissileCount;
    /// <summary>
    /// Set to true in Start and set to false by HelpYou while a help page is shown.
    /// </summary>
    public static bool isCanFire;
    /// <summary>
    /// Read and cleared by UIMissileMove on each Update, so each true value uses up one shot from
    /// MissionCount.
    /// </summary>
    public static bool isMissileCountChance = false;
    public static Vector3 missileFlyV3;
  
    private Text _scoreText;
    /// <summary>
    /// Expected to be 0 to 3. Any other value takes the error report in waitUI and hides all three
    /// stars.
    /// </summary>
    public static int starNumGlobal=0;
    /// <summary>
    /// Guards the win coroutine so that it starts only once per level load, even if
    /// PreMissile.isWin is set again.
    /// </summary>
    private bool isShowWinUI;

    public Text MissileShenyu;
    public GameObject Slider;

    /// <summary>
    /// Both counters are sent with the level result in waitUI.
    /// </summary>
    public static int rebondCount;
    public static int goldCount;

    void Awake()
    {
        
    }

    void Start()
    {
        SetSlider();

        // Clears any win flag left over from a previous level before Update first tests it.
        PreMissile.isWin = false;
        isShowWinUI = true;
        _scoreText = ScoreObj.GetComponent<Text>();
        Score = 0;
        _scoreText.text = Score.ToString();
        starNumGlobal = 0;
        missileFlyV3 = new Vector3(-1f, 1f, 0);
        UIYouWin.gameObject.SetActive(false);
        UIPause.gameObject.SetActive(false);
        MissileNum = 0;
        isCanFire = true;
        isMissileCountChance = false;
        
        // GetLevelObj calls GameObj.GoldKeeper before it places any cell, so the gold flags exist
        // before gold cells are visited.
        GetLevelObj(ChooseLevelScene.LevelNumGlobal);
        GetBG(ChooseLevelScene.LevelNumGlobal);
        // MissionCount must be set before GetUIMissileCount, which sizes the icon array from it.
        MissionCount = Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].MissileCount;
        GetUIMissileCount();
        
        // HelpYou runs as soon as this coroutine starts. The 0.1 s wait comes after it and delays
        // nothing.
        StartCoroutine(Wait(0.1f));

        
    }

    void Update()
    {
        SetSlider();

        _scoreText.text = Score.ToString();

        // 200 is the icon's flight speed in world units per second, because MissileMoveLine scales
        // it by Time.deltaTime.
        UIMissileMove(200f);
        if (UIPause.gameObject.activeSelf)
        {
            // With timeScale at 0, WaitForSeconds coroutines and deltaTime-based movement halt
            // until the pause panel is hidden.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        // Clearing both flags here keeps a win from starting waitUI twice.
        if(PreMissile.isWin&&isShowWinUI)
        {
            StartCoroutine(waitUI());
            isShowWinUI = false;
            PreMissile.isWin = false;
        }
    }

    //设置进度条
    private void SetSlider()
    {
        // The slider's full length is the level's three-star score. Slider clamps value into its
        // range, so a Score above Point3Star shows as full.
        Slider.GetComponent<Slider>().maxValue = Data.LevelDatas[ChooseLevelScene.LevelNumGlobal].Point3Star;
        Slider.GetComponent<Slider>().value = Score;
    }

    /// <summary>
    /// Reports the finished level and then builds the win panel. The request coroutine is started
    /// without being awaited, and the panel appears after a fixed one-second wait.
    /// </summary>
    IEnumerator waitUI()
    {
       
            Debug.Log("TestWeiXintouxiang|| 发送字典信息*******************");
            Dictionary<string, string> dic = new Dictionary<string, string>()
                ;
            if (Data.PlayerMsg.ContainsKey("unionid"))
            {
                dic.Add("unionId", Data.PlayerMsg["unionid"]);
            }
            else
            {
                dic.Add("unionId", "UNIONID_PLACEHOLDER");
            }
            Debug.Log("TestWeiXintouxiang|| 发送字典信息*******************");

            // Time elapsed since ReadyToLevelUI.StarTime. It is sent as "cdate" in TimeSpan's
            // default text form.
            TimeSpan Ts = DateTime.Now - ReadyToLevelUI.StarTime;
            dic.Add("score", Score.ToString());
            // DateTime.ToString uses the current culture's format, so the text of "enddate"
            // depends on device settings.
            dic.Add("enddate", DateTime.Now.ToString());
            dic.Add("rebondcount", rebondCount.ToString());
            dic.Add("goldcount", goldCount.ToString());
            dic.Add("level", ChooseLevelScene.LevelNumGlobal.ToString());
            dic.Add("cdate", Ts.ToString());

            // Runs alongside this coroutine. Nothing here waits for it to finish or checks what it
            // returns.
            StartCoroutine(socketTestKK._getRank(dic));

            Debug.Log("TestWeiXintouxiang|| 发送字典信息*******************");
            foreach (KeyValuePair<string, string> kvp in dic)
            {
                Debug.Log("TestWeiXintouxiang|| key = " + kvp.Key + "  ++|Value = " + kvp.Value);
            }
            Debug.Log("关卡结束发完！");
            Debug.Log("score！" + Ts);
            Debug.Log("level！" + ChooseLevelScene.LevelNumGlobal);
            Debug.Log("rebondcount！" + rebondCount);
            Debug.Log("goldcount！" + goldCount);
            Debug.Log("生成胜利UI前");
            // WaitForSeconds uses scaled time, so the win panel is delayed for as long as the
            // pause panel keeps timeScale at 0.
            yield return new WaitForSeconds(1);

        

        Debug.Log("生成胜利UI后");
        GameObject obj = UIMaid.Win(Data.RaingListData);
        obj.transform.FindChild("Score").GetComponent<Text>().text = Score.ToString(); 
        // Integer division. For example, a Score of 1250 gives "×12", and any score under 100
        // gives "×0".
        obj.transform.FindChild("windd").transform.FindChild("Can").transform.FindChild("Text").GetComponent<Text>().text = "×"+(Score/100).ToString();
        
        StarSDK.SDKlogTask(3, ChooseLevelScene.LevelNumGlobal.ToString(), "1");
        StarSDK.SDKfinishTask(ChooseLevelScene.LevelNumGlobal.ToString());

        // Only star counts 0 to 3 get their own report. Anything else is sent to the error call
        // together with the count.
        switch (starNumGlobal)
        {
            case 0:
                StarSDK.win_0stars(ChooseLevelScene.LevelNumGlobal.ToString()); 
                break;

            case 1:
                StarSDK.win_1stars(ChooseLevelScene.LevelNumGlobal.ToString());
                break;

            case 2:
                StarSDK.win_2stars(ChooseLevelScene.LevelNumGlobal.ToString());
                break;

            case 3:
                StarSDK.win_3stars(ChooseLevelScene.LevelNumGlobal.ToString());
                break;

            default:
                StarSDK.error_starCount(ChooseLevelScene.LevelNumGlobal.ToString(), starNumGlobal.ToString());
                break;
        }


        GameObject star1 = obj.transform.FindChild("Star").transform.FindChild("Star1").gameObject;
        GameObject star2 = obj.transform.FindChild("Star").transform.FindChild("Star2").gameObject;
        GameObject star3 = obj.transform.FindChild("Star").transform.FindChild("Star3").gameObject; 

      
        // The prefab shows all three stars by default, so each case hides the unearned ones. For
        // example, 2 hides Star3 only; 0 or an out-of-range count hides all three.
        switch (starNumGlobal)
            {
                case 1:
                    star3.gameObject.SetActive(false);
                    star2.gameObject.SetActive(false);
                    break;

                case 2:
                    star3.gameObject.SetActive(false);
                    break;

                case 3:
                    break;

                default:
                    star3.gameObject.SetActive(false);
                    star2.gameObject.SetActive(false);
                    star1.gameObject.SetActive(false);
                    break;
            }



    }

  

    void GetUIMissileCount()
    {
        // Makes MissionCount + 1 icons. UIMissileMove consumes indices from MissionCount − 1 down
        // to 0, so index MissionCount is not reached by that countdown.
        UIMissileCount = new GameObject[MissionCount + 1];
        GameObject[] StarOfUIMissileList = new GameObject[MissionCount + 1];
        // 出炮UI
        for (int i = 0; i < (MissionCount + 1); i++)
        {
            StarOfUIMissileList[i] = Resources.Load(SystemTextData.UIPreAddress+"Missile") as GameObject;
            UIMissileCount[i] = UIMaid.SetCanvasByParent(StarOfUIMissileList[i]);
            // All icons are stacked at the same local position, so only the top one is visible.
            UIMissileCount[i].transform.localPosition = new Vector3(-480, 790, 0);
        }

        MissileShenyu.text = "×" + MissionCount;
    }
    /// <summary>
    /// according to the level num to get the level obj and set to the scr;
    /// </summary>
    /// <param name="levelNum"></param>
    void GetLevelObj(int levelNum)
    {
        // Objdata is decoded into a grid indexed [row, column]. Row 0 is placed at the top by
        // InsGameObj.
        int[,] arr = LevelData.ObjdataToArr(Data.LevelDatas[levelNum].Objdata);
        GameObj.GoldKeeper();
        for (int y = 0; y < SystemTextData.LevelScrenHeight; y++)
        {
            for (int x = 0; x < SystemTextData.LevelScreenWidth; x++)
            {
                // A code of 0 marks an empty cell.
                if (arr[y, x] != 0)
                {

                    // InsGameObj decodes Objdata again for every filled cell and then looks up the
                    // cell's own code.
                    GameObj.InsGameObj(x, y, 0);
                }
            }
        }
    }

    void GetBG(int levelNum)
    {
        // Falls back to nothing if the sprite path fails to load: Resources.Load returns null and
        // the renderer shows no sprite.
        BG.GetComponent<SpriteRenderer>().sprite = Resources.Load(SystemTextData.BGAtrAddress+Data.LevelDatas[levelNum].BGImg, typeof(Sprite)) as Sprite;
    }
    


    public static void InsObj(GameObject obj, int x, int y, float z)
    {
        // Uses the same 0.6-unit grid as GameObj.InsGameObj. For example, x = 2 gives 3 × 0.6 −
        // 0.3 = 1.5, and y = 0 gives the top row's centre.
        UnityEngine.Object.Instantiate(obj, new Vector3((x + 1) * 0.6f - 0.3f, (SystemTextData.LevelScrenHeight - y) * 0.6f - 0.3f, z), obj.transform.rotation);

    }


    /// <summary>
    /// Shows tutorial pages only on levels 1, 2, 10 and 16, and only while the saved progress
    /// (gameSaveGlobal) has not passed that level. Each case blocks firing, records the help as
    /// seen in HelpGlobal[level − 1] and PlayerPrefs, and opens the pages. The first argument to
    /// UIMaid.Help matches the number of non-empty entries passed.
    /// </summary>
    void HelpYou()
    {
        if(ChooseLevelScene.LevelNumGlobal==1&&StarSceneScr.gameSaveGlobal<=1)
        {
            // Levels 1 and 2 also schedule the touch hint to appear 8.5 scaled seconds later.
            StartCoroutine(WaitForTouch(8.5f));
            isCanFire = false;
            StarSceneScr.HelpGlobal[0] = 1;
            PlayerPrefs.SetInt("Help1", 1);

            UIMaid.Help(4, "1-1","1-2","1-3","1-4","点击动物发射平台,发射导弹","反弹板可以改变导弹方向", "关卡得分最终影响关卡评价", "击落蝙蝠,赢得关卡");
        }
        if(ChooseLevelScene.LevelNumGlobal==2&&StarSceneScr.gameSaveGlobal<=2)
        {
            StartCoroutine(WaitForTouch(8.5f));
            isCanFire = false;
            StarSceneScr.HelpGlobal[1] = 1;
            PlayerPrefs.SetInt("Help2", 1);
            UIMaid.Help(3, "2-1", "2-2", "2-3", string.Empty, "每一关可发射飞弹有限,在飞弹打光前胜利", "点击旋转蓝色反弹板,改变反弹方向", "导弹反弹示意图", string.Empty);
        }
        if (ChooseLevelScene.LevelNumGlobal == 10 && StarSceneScr.gameSaveGlobal <= 10)
        {

            isCanFire = false;
            StarSceneScr.HelpGlobal[9] = 1;
            PlayerPrefs.SetInt("Help10", 1);
            UIMaid.Help(1, "10-1",string.Empty, string.Empty, string.Empty, "传送门可以瞬移导弹", string.Empty, string.Empty,string.Empty );
        }
        if (ChooseLevelScene.LevelNumGlobal == 16 && StarSceneScr.gameSaveGlobal <= 16)
        {

            isCanFire = false;
            StarSceneScr.HelpGlobal[15] = 1;
            PlayerPrefs.SetInt("Help16", 1);
            UIMaid.Help(2, "15-1", "15-2",   string.Empty, string.Empty, "活动型的反弹板被击中后会自行转向", "几种不同类型的活动型反弹板",string.Empty , string.Empty);
        }
    }

    void ShowMeToTouch()
    {
        // Needs an object tagged "Player" to exist when the delayed call runs.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Instantiate(Resources.Load(SystemTextData.UIPreAddress+ "fashe"),
           player.transform.position + new Vector3(0.5f, 0.5f, 0), player.transform.rotation);

    }

    void HelpYou2()
    {

    }

    void UIMissileMove2(float speed)
    {
        if (isMissileCountChance)
        {
            if (MissionCount > 0)
            {
                int i = MissionCount - 1;
                GameObject a = UIMissileCount[i];
                GameObject b = GameObject.FindGameObjectWithTag("Player");
                MissionCount--;

                Vector3 center = (a.transform.position + b.transform.position) * 0.5F;
                center -= new Vector3(0, 1, 0);
                Vector3 riseRelCenter = a.transform.position - center;
                Vector3 setRelCenter = b.transform.position - center;

                // Time.time counts from startup and Slerp clamps it to 1, so after the first
                // second the icon is set straight onto the player's position.
                a.transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, Time.time);
                a.transform.position += center;

            }
            isMissileCountChance = false;
        }
    }

    void UIMissileMove(float speed)
    {
        if (isMissileCountChance)
        {
            if (MissionCount > 0)
            {
                // Takes the top remaining icon before decrementing. For example, with 3 shots
                // left, icon 2 flies and the count becomes 2.
                int i = MissionCount - 1;
                GameObject a = UIMissileCount[i];
                GameObject b = GameObject.FindGameObjectWithTag("Player");
                MissionCount--;

                MissileShenyu.text = "×" + MissionCount;

                StartCoroutine(MissileMoveLine(a, b, speed));
            }
            // Cleared even when no shots remain, so a request at zero is dropped.
            isMissileCountChance = false;
        }
    }
    /// <summary>
    /// 导弹返回计数器Num-1后销毁
    /// </summary>
    /// <param name="target">目标计数器</param>
    /// <param name="speed">运动速度</param>
    /// <returns></returns>
    IEnumerator MissileMoveLine(GameObject obj, GameObject target, float speed)
    {

        // MoveTowards lands exactly on the target once within one step, which ends the loop. The
        // target is re-read every frame, so a moving player is followed.
        while (obj.transform.position != target.transform.position)
        {
            obj.transform.position = Vector3.MoveTowards(obj.transform.position, target.transform.position, speed * Time.deltaTime);
            // Yielding 0 resumes on the next frame.
            yield return 0;
        }
        Destroy(obj);
    }

    IEnumerator Wait(float sec)
    {
        HelpYou();
        yield return new WaitForSeconds(sec);

    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay stretches while the game is paused.
    /// </summary>
    IEnumerator WaitForTouch(float sec)
    {
        yield return new WaitForSeconds(sec);
        ShowMeToTouch();
    }
}
