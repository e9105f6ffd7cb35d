/*
 * Builds the level select from numbered level balls joined by line images. It unlocks balls up to
 * StarSceneScr.gameSaveGlobal, shows their earned stars and scrolls a list so the newest unlocked
 * ball sits near mid-screen. Start runs LevelOpen, then MoveToRightLevel, then publishes the ball
 * count in ArrLevelBallLength. Choosing a ball calls LevelChange, which opens a ready panel
 * through UIMaid and fills its stars and score from StarSceneScr's static arrays. It then starts a
 * ranking request through socketTestKK and fills the top-three slots from Data.RaingListData.
 * LevelNumGlobal carries the chosen level to the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class ChooseLevelScene : MonoBehaviour
{
    //Load form StarScene
    public static int LevelNumGlobal;
    /// <summary>
    /// Set in Start after the ball array is laid out, so it reads 0 until this scene has started.
    /// </summary>
    public static int ArrLevelBallLength;

    //所有的关卡球的UI的GameObject
    public GameObject[] ArrLevelBall;
    //条目最上方的一个物体，一般显示为一个滚动条
    public GameObject ListObj;
    //关卡按钮的图片
    public Sprite guanqia_b;
    //这是关卡数目的小球组成的线的数组
    private GameObject[] _lineRoad;
    //小球上面的向上向下的三角形
    private GameObject JianTou;

    public GameObject oocj;
    /// <summary>
    /// Sends the InputField text as all eight arguments of StarSDK.TestUserInfo.
    /// </summary>
    public void Ontest()
    {
        string strs = oocj.GetComponent<InputField>().text;
        StarSDK.TestUserInfo(strs, strs, strs, strs, strs, strs, strs, strs);
    }
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        // LevelOpen must run first, because it needs both the progress count and the per-level
        // star array.
        LevelOpen(StarSceneScr.gameSaveGlobal, StarSceneScr.LevelStarGlobal);
        MoveToRightLevel(StarSceneScr.gameSaveGlobal);
        ArrLevelBallLength = ArrLevelBall.Length;
        Achievement.GetDengLuCount();
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    //显示等级完成的程度
    void LevelOpen(int gameSave, int[] arrLevelStar)
    {
        // gameSave must be at least 1, because later lines index gameSave - 1 into the balls.
        if (gameSave > ArrLevelBall.Length)
        {
            gameSave = ArrLevelBall.Length;
        }

        //构成某个关卡到后下一个关卡的线
        _lineRoad = GetLine();

        // Every ball gets its 1-based number, and every Animator is disabled before the newest
        // unlocked ball's animator is switched back on.
        for (int i = 0; i < ArrLevelBall.Length; i++)
        {
            ArrLevelBall[i].transform.FindChild("LevelNum").GetComponent<Text>().text = (i + 1).ToString();
            ArrLevelBall[i].GetComponent<Animator>().enabled = false;
        }

        // For unlocked balls, both the ball and the line with the same index are activated and the
        // lock icon is hidden.
        for (int i = 0; i < gameSave; i++)
        {
            ArrLevelBall[i].gameObject.SetActive(true);
            _lineRoad[i].gameObject.SetActive(true);

            ArrLevelBall[i].transform.FindChild("Lock").gameObject.SetActive(false);
        }

        // Locked balls stay interactive in appearance only: the button is disabled, the line is
        // grayed, the sprite is swapped and the star container is hidden.
        for (int i = gameSave; i < ArrLevelBall.Length; i++)
        {
            _lineRoad[i].GetComponent<Image>().color = Color.gray;
            ArrLevelBall[i].GetComponent<Image>().sprite = guanqia_b;
            ArrLevelBall[i].GetComponent<Button>().interactable = false;

            ArrLevelBall[i].transform.FindChild("DackStar").gameObject.SetActive(false);
        }

        ArrLevelBall[gameSave - 1].GetComponent<Animator>().enabled = true;

        _lineRoad[0].gameObject.SetActive(false);

        //Lock the level and show the Star the player got
        for (int i = 0; i < gameSave; i++)
        {
            // The same top-down rule applies: 2 hides only StarR, and 0 hides all three.
            GameObject tempObj = ArrLevelBall[i].transform.FindChild("DackStar").gameObject;
            switch (arrLevelStar[i])
            {
                case 0:
                    tempObj.transform.FindChild("StarL").gameObject.SetActive(false);
                    tempObj.transform.FindChild("StarM").gameObject.SetActive(false);
                    tempObj.transform.FindChild("StarR").gameObject.SetActive(false);
                    break;
                case 1:
                    tempObj.transform.FindChild("StarM").gameObject.SetActive(false);
                    tempObj.transform.FindChild("StarR").gameObject.SetActive(false);
                    break;
                case 2:
                    tempObj.transform.FindChild("StarR").gameObject.SetActive(false);
                    break;
                case 3:
                    break;
                default:
                    Debug.Log("显示星星数量错误！");
                    break;
            }//switch
        }//lock the level and show the star the player got
    }

    //find the light line between the levels
    GameObject[] GetLine()
    {
        // Unity's GameObject.Find returns only active objects. The lines named "Line", "Line (1)"
        // … "Line (n-1)" must be active when Start runs, or their slots are null. With 5 balls
        // this looks up "Line" through "Line (4)".
        int nums = ArrLevelBall.Length;
        GameObject[] result = new GameObject[nums];
        result[0] = GameObject.Find("Line");
        for (int i = 1; i < nums; i++)
        {
            result[i] = GameObject.Find("Line" + " (" + i + ")");
        }
        return result;
    }

    /// <summary>
    /// The list moves down only when the newest unlocked ball's world y is at or above half of
    /// LevelScrenHeight. With a half-height of 5 and a ball at y 8, the list drops 8 - 5 + 1 = 4
    /// units, so the ball lands at y 4. The list's z is also reset to 0.
    /// </summary>
    void MoveToRightLevel(int gameSave)
    {
        int high = 0;
        if (gameSave <= ArrLevelBall.Length)
        {
            high = (int)ArrLevelBall[gameSave - 1].transform.position.y;

            if (high >= SystemTextData.LevelScrenHeight / 2)
            {
                ListObj.transform.position = new Vector3(ListObj.transform.position.x, ListObj.transform.position.y -
                    high + SystemTextData.LevelScrenHeight / 2 - 1, 0);
            }
        }
        else
        {
            // When progress exceeds the ball count, the list always scrolls to the last ball, with
            // no height check.
            high = (int)ArrLevelBall[ArrLevelBall.Length - 1].transform.position.y;
            ListObj.transform.position = new Vector3(ListObj.transform.position.x, ListObj.transform.position.y -
                high + SystemTextData.LevelScrenHeight / 2 - 1, 0);
        }
    }

    //the method for Ins the jian tou
    void JianTouIns(float x, float y)//传入需要实例化的X,Y噢
    {
    }

    //Test  LevelChange
    public void LevelChange(int levelNum)
    {
        // Plays the click sound, records the level for the next scene and opens the ready panel.
        // It then fills stars, score and ranking slots, all in one frame.
        AudioMaid.PlayAudioEX("click", 0);
        LevelNumGlobal = levelNum;
        GameObject readyToLevelUI = UIMaid.ReadyToLevelUI(levelNum);

        // Stars are read at levelNum - 1, and the score below is read at levelNum.
        int levelStar = StarSceneScr.LevelStarGlobal[levelNum-1];
        switch (levelStar)
        {
            case 0:
                readyToLevelUI.GetComponent<ReadyToLevelUI>().Star1.gameObject.SetActive(false);
                readyToLevelUI.GetComponent<ReadyToLevelUI>().Star2.gameObject.SetActive(false);
                readyToLevelUI.GetComponent<ReadyToLevelUI>().Star3.gameObject.SetActive(false);
                break;
            case 1:
                readyToLevelUI.GetComponent<ReadyToLevelUI>().Star2.gameObject.SetActive(false);
                readyToLevelUI.GetComponent<ReadyToLevelUI>().Star3.gameObject.SetActive(false);
                break;
            case 2:
                readyToLevelUI.GetComponent<ReadyToLevelUI>().Star3.gameObject.SetActive(false);
                break;
            case 3:
                break;
            default:
                Debug.Log("Star!Error");
                break;
        }

        readyToLevelUI.GetComponent<ReadyToLevelUI>().LevelScore.text = StarSceneScr.ScoreArrGlobal[levelNum].ToString();



        // If the player data has no "unionid" key, "unknown" is sent as the id.
        if (!Data.PlayerMsg.ContainsKey("unionid"))
        {
            StartCoroutine(socketTestKK._getLevelInfo(levelNum, "unknown"));
        }
        else
        {
            StartCoroutine(socketTestKK._getLevelInfo(levelNum, Data.PlayerMsg["unionid"]));
        }

        // The flag is read right after StartCoroutine, which has only run the request up to its
        // first yield. The panel shows the flag's state at that moment, and this method does not
        // update it again when data arrives.
        if (!socketTestKK.isCallBack)
            //information is still transmiting
        {

            Debug.Log("开始添加排行信息");
            readyToLevelUI.GetComponent<ReadyToLevelUI>().text.gameObject.SetActive(true);

            readyToLevelUI.GetComponent<ReadyToLevelUI>().text.text = "数据载入中";
            readyToLevelUI.GetComponent<ReadyToLevelUI>().First.gameObject.SetActive(false);
            readyToLevelUI.GetComponent<ReadyToLevelUI>().Sceond.gameObject.SetActive(false);
            readyToLevelUI.GetComponent<ReadyToLevelUI>().Third.gameObject.SetActive(false);
            Debug.Log("添加完了");
        }
        else
        {
            // Entries are read at keys 1 to Count, so a count of 2 fills the first and second
            // slots from [1] and [2]. Counts above 3 only log.
            switch (Data.RaingListData.Count)
            {
                case 0:
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().text.gameObject.SetActive(true);
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().text.text = "没有数据";
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().First.gameObject.SetActive(false);
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Sceond.gameObject.SetActive(false);
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Third.gameObject.SetActive(false);
                    break;
                case 1:
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Sceond.gameObject.SetActive(false);
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Third.gameObject.SetActive(false);

                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Firstname.text = Data.RaingListData[1].Name;
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();

                    break;
                case 2:
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Third.gameObject.SetActive(false);

                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Firstname.text = Data.RaingListData[1].Name;
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Sceondname.text = Data.RaingListData[2].Name;

                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Sceondscore.text = Data.RaingListData[2].Score.ToString();
                    
                    break;
                case 3:
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Firstname.text = Data.RaingListData[1].Name;
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Sceondname.text = Data.RaingListData[2].Name;
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Thirdname.text = Data.RaingListData[3].Name;

                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Sceondscore.text = Data.RaingListData[2].Score.ToString();
                    readyToLevelUI.GetComponent<ReadyToLevelUI>().Thirdscore.text = Data.RaingListData[3].Score.ToString();
                    
                    break;
                default:
                    Debug.Log("ChooseLevelScene_LevelChange switch Error!");
                    break;

            }//switch()
        }//callback
    } //Test  LevelChange
    //等待1.0秒进入游戏场景
    IEnumerator Wait(float waitTime)
    {

        // WaitForSeconds counts scaled time, so the scene loads after waitTime seconds at the time
        // scale of 1 that Start sets.
        yield return new WaitForSeconds(waitTime);
        SceneManager.LoadScene("GameLevels");
    }

}
