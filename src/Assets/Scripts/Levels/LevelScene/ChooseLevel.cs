/*
 * Level-select screen that reveals level buttons up to the saved progress, shows each one's earned
 * stars and displays stamina. Start begins the PhysicalPower timer coroutine, caches the two Text
 * children of PowerUI, resets the time scale, then runs LevelOpen before LevelStar. OnGUI rewrites
 * both stamina texts on every GUI pass, and LevelChange spends stamina before loading the level
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChooseLevel : MonoBehaviour
{
    public GameObject[] arrLevel;
    //体力UI
    public GameObject PowerUI;
    private bool isCanOpenLevel;
    private Text _powerValue;
    private Text _powerTime;
    // Use this for initialization
    private void Start()
    {
        StartCoroutine(PhysicalPower.TimeRunning());
        _powerValue = PowerUI.transform.FindChild("PowerValue").GetComponent<Text>();
        _powerTime = PowerUI.transform.FindChild("PowerTime").GetComponent<Text>();
        Time.timeScale = 1;
        LevelOpen(StarSceneScr.gameSaveGlobal);
        LevelStar(StarSceneScr.LevelStarGlobal, StarSceneScr.gameSaveGlobal);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    void OnGUI()
    {
        _powerValue.text = PhysicalPower.PowerValue.ToString();
        _powerTime.text = PhysicalPower.GetPowerTimeOnStr();
    }

    //关卡解锁方法Test
    private void LevelOpen(int gameSave)
    {
        // The clamp keeps the loops in range: gameSave 12 with 10 buttons shows all 10. gameSave
        // must be at least 1, because the last line indexes gameSave - 1.
        if (gameSave > arrLevel.Length)
        {
            gameSave = arrLevel.Length;
        }

        for (int i = 0; i < arrLevel.Length; i++)
        {
            arrLevel[i].transform.FindChild("Text").GetComponent<Text>().text = (i + 1).ToString();
            arrLevel[i].gameObject.SetActive(false);

            arrLevel[i].GetComponent<Animator>().enabled = false;
        }

        for (int i = 0; i < gameSave; i++)
        {
            arrLevel[i].gameObject.SetActive(true);
        }

        // Only the newest unlocked button keeps its Animator enabled; for example, gameSave 3
        // animates arrLevel[2].
        arrLevel[gameSave - 1].GetComponent<Animator>().enabled = true;
    } //关卡解锁方法


    //Lock the level and show the Star the player got
    private void LevelStar(int[] arrlevelStar, int gameSave)
    {
        // Stars are hidden from the top down. A value of 1 hides Star2 and Star3 and leaves one
        // star, and values outside 0 to 3 only log.
        for (int i = 0; i < gameSave && i < arrLevel.Length; i++)
        {
            switch (arrlevelStar[i])
            {
                case 0:
                    arrLevel[i].gameObject.transform.FindChild("Star1").gameObject.SetActive(false);
                    arrLevel[i].gameObject.transform.FindChild("Star2").gameObject.SetActive(false);
                    arrLevel[i].gameObject.transform.FindChild("Star3").gameObject.SetActive(false);
                    break;
                case 1:
                    arrLevel[i].gameObject.transform.FindChild("Star2").gameObject.SetActive(false);
                    arrLevel[i].gameObject.transform.FindChild("Star3").gameObject.SetActive(false);
                    break;
                case 2:
                    arrLevel[i].gameObject.transform.FindChild("Star3").gameObject.SetActive(false);
                    break;
                case 3:
                    break;
                default:
                    Debug.Log("ChooseLevel LevelStar is Error");
                    break;
            }//switch
        }
    } //Lock the level and show the Star the player got End



    //LevelChange
    public void LevelChange(int levelNum)
    {
        // Any positive stamina allows entry, even if it is below SystemTextData.LevelPower. The
        // level number reaches the next scene through ChooseLevelScene.LevelNumGlobal.
        if (PhysicalPower.PowerValue > 0)
        {
            PhysicalPower.PowerReduce(SystemTextData.LevelPower);
            ChooseLevelScene.LevelNumGlobal = levelNum;
            SceneManager.LoadScene("GameLevels");
        }
        else
        {
            Debug.Log("No Power!");
        }
    } //LevelChange


    //included every scene's change
    public void SceneChange(string str)
    {
        SceneManager.LoadScene(str);
    }
}
