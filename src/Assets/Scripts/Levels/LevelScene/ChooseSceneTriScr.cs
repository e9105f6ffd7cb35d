using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ChooseSceneTriScr : MonoBehaviour
{
    //导弹的物体
    public GameObject Missile;
    //小圆球的数组
    public GameObject[] arrLevel;
    //提示文字，禁用了此页面的显示
    public GameObject Text;
    //导弹的刚体
    private Rigidbody2D RigbodyMissile;
    //导弹能否开门
    private bool isCanOpenLevel;
    //level全局变量是为了与下一个场景用以区分
    public static int levelNum;

    // Use this for initialization
    private void Start()
    {
        //init data
        isCanOpenLevel = true;
        Text.gameObject.SetActive(false);
        RigbodyMissile = Missile.GetComponent<Rigidbody2D>();

        //lock and show the level the player got
        LevelOpen(StarSceneScr.gameSaveGlobal);
    }

    // Update is called once per frame
    private void Update()
    {
        // The hint is shown once per refused click. The flag is reset at once, so each refusal
        // starts only one hide coroutine.
        if (!isCanOpenLevel)
        {
            Text.gameObject.SetActive(true);
            StartCoroutine(Test());
            isCanOpenLevel = true;
        }
    }

    //导弹的运动方式
    private void MissileMove()
    {
        // A position from 0.8 to 2.4 drives the missile right at 1.2, and at 2.4 or beyond it
        // drives left at 2.2. Below 0.8 the velocity is left unchanged.
        if (Missile.transform.position.x <= 2.4f && Missile.transform.position.x >= 0.8)
        {
            RigbodyMissile.velocity = Vector2.right * 1.2f;
        }
        else if (Missile.transform.position.x >= 2.4f)
        {
            RigbodyMissile.velocity = Vector2.left * 2.2f;
        }
    }

    //lock the level and show the level-length the player got
    private void LevelOpen(int levelNum)
    {
        // Unlocks the first levelNum balls. 0 unlocks none, and levelNum must not exceed
        // arrLevel.Length.
        for (int i = 0; i <= levelNum - 1; i++)
        {
            arrLevel[i].transform.FindChild("lock").gameObject.SetActive(false);
        }
    } //lock the level and show the level-length the player got



    //maybe 临时的方法
    private void LevelChange(int levelNum)
    {
        // Only saved levels can be entered. Otherwise the flag lets Update show the hint on the
        // next frame.
        if (StarSceneScr.gameSaveGlobal >= levelNum)
        {
            ChooseSceneTriScr.levelNum = levelNum;
            SceneManager.LoadScene("GameLevels");
        }
        else
        {
            isCanOpenLevel = false;
        }
    }//level change



    //无效提示显示
    public IEnumerator Test()
    {
        yield return new WaitForSeconds(1.0f);
        Text.gameObject.SetActive(false);
    }

    //included every scene's change
    public void SceneChange(string str)
    {
        SceneManager.LoadScene(str);
    }
}
