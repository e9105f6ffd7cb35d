/*
 * Handles a level-select button. LevelButton adds an offset to the shared
 * ChooseLevelScene.LevelNumGlobal. If power remains and the new number is within
 * ChooseLevelScene.ArrLevelBallLength, it spends level power and loads GameLevels after 1.45
 * seconds; otherwise it undoes the offset or shows a power warning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

#region 设计思想
/*主场景脚本
 * 
 * */
#endregion
public class SecneChance : MonoBehaviour
{
    /// <summary>
    /// Blocks repeat clicks. It is cleared when a start is accepted and set back to true only on
    /// the rejected paths, so a click with power left but isOn false only plays the sound.
    /// </summary>
    private bool isOn;
    void Start()
    {
        this.isOn =true ;
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 我的思路是：传入一个参数，在判断进入的条件情况下给这个参数和全局变量做运算
    /// </summary>
    public void LevelButton(int Num)
    {
        AudioMaid.PlayAudioEX("click");
        if (PhysicalPower.PowerValue > 0&& isOn)
        {
            isOn = false ;
            ChooseLevelScene.LevelNumGlobal += Num;
            // Example with a level count of 10: LevelNumGlobal 9 plus Num 1 gives 10, which starts
            // the level. From 10, the sum 11 is reverted to 10 and the all-levels-cleared window
            // opens.
            if (ChooseLevelScene.LevelNumGlobal <= ChooseLevelScene.ArrLevelBallLength)
            {

                //开始游戏,每开始过关一次，体力值要减去一点
                UIMaid.TimePhysicalPower();
                PhysicalPower.PowerReduce(SystemTextData.LevelPower);
                //加载等待开
                StartCoroutine(Wait(1.45F));
            }
            else
            {
                ChooseLevelScene.LevelNumGlobal -= Num;
                UIMaid.InsUIWindow(Data.LanguageTextData["clearAllLevelTop"], Data.LanguageTextData["clearAllLevelDoc"]);
                isOn = true;
            }

          
        }
        else if (PhysicalPower.PowerValue <= 0)
        {
            isOn = true;
            //弹出体力不够的提示
            UIMaid.InsUIWindow(Data.LanguageTextData["powerOutTop"], Data.LanguageTextData["powerOutDoc"]);
        }
    }
    /// <summary>
    /// 延长剧情
    /// </summary>
    /// <param name="waitTime">预设加载时间</param>
    /// <returns></returns>
    IEnumerator Wait(float waitTime)
    {
        //进入游戏
        yield return new WaitForSeconds(waitTime);
        SceneManager.LoadScene("GameLevels");
    }









}
