/*
 * Static factory for popups and panels. Each method loads a prefab by name under
 * SystemTextData.UIPreAddress through Resources, then clones it under the scene object named
 * Canvas via SetCanvasByParent. It then fills fields on the prefab's own script, such as UIWindow,
 * RankingListUI, BuyUI or HelpScrRec. Most methods return the clone so the caller can keep or
 * destroy it. Win and Lost also read the shared socketTestKK.isCallBack_getRank flag and
 * Data.RaingListData to show a loading message, a no-data message or up to three ranking rows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIMaid
{
    /// <summary>
    /// 设置画布，但是只有在画布下的才会实例化UI
    /// </summary>
    public static GameObject SetCanvasByParent(GameObject obj)
    {
        // GameObject.Find only finds an active object with this exact name and returns null
        // otherwise. Parent.transform then throws, so every scene that uses these helpers needs an
        // active object named Canvas.
        GameObject Parent = GameObject.Find("Canvas");
        GameObject clone = GameObject.Instantiate(obj, obj.transform) as GameObject;
        // SetParent keeps world position and rotation by default. The next two lines reset local
        // scale and local position, which leaves the clone centered on the canvas at unit scale.
        // Methods that need another placement overwrite these values after this returns.
        clone.transform.SetParent(Parent.transform);
        clone.transform.localScale = new Vector3(1, 1, 1);
        clone.transform.localPosition = Vector3.zero;
        return clone;
    }

    /// <summary>
    /// 游戏通用显示UI界面方法。具体信息可以在data管理。
    /// </summary>
    public static GameObject InsUIWindow(string topText,string wordText)
    {

        GameObject ReturnObj;
        // If no prefab exists at this path, Resources.Load returns null and the clone step fails.
        // The same holds for every factory below.
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "UI_Window") as GameObject;
        ReturnObj = UIMaid.SetCanvasByParent(obj);
        // Uses world position (2.8, 5, 0) and scale 1.5 instead of the canvas centre; LostShowAds
        // and Lost repeat these values.
        ReturnObj.transform.position = new Vector3(2.8f, 5, 0);
        ReturnObj.transform.localScale = new Vector3(1.5f, 1.5f, 1);

        // The prefab must carry a UIWindow component. Otherwise GetComponent returns null and
        // setting the text throws.
        ReturnObj.GetComponent<UIWindow>().TopText.text = topText;
        ReturnObj.GetComponent<UIWindow>().Text.text = wordText;

        return ReturnObj;
    }


    /// <summary>
    /// 显示体力变动情况
    /// </summary>
    /// <param name="str"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public static void InsShowNumberChance(string str,float x,float y)
    {
        GameObject ReturnObj;
        // The ShowPowerChance prefab needs a Text and an Animator on its root. The method returns
        // nothing, so callers cannot reach the clone afterwards.
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "ShowPowerChance") as GameObject;
        ReturnObj = UIMaid.SetCanvasByParent(obj);
        ReturnObj.GetComponent<Text>().text = str;
        // x and y are world coordinates and z is forced to 0.
        ReturnObj.transform.position = new Vector3(x, y, 0);
        // The Animator is enabled only after the text and position are set, so the animation plays
        // on the final content.
        ReturnObj.GetComponent<Animator>().enabled = true;
    }


    /// <summary>
    /// 失败UI弹窗
    /// </summary>
    public static GameObject LostShowAds()
    {
        GameObject ReturnObj;
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress+"LostShowAds") as GameObject;     
        ReturnObj = UIMaid.SetCanvasByParent(obj);
        ReturnObj.transform.position = new Vector3(2.8f, 5, 0); ReturnObj.transform.localScale = new Vector3(1.5f, 1.5f, 1);


        return ReturnObj;
    }

    /// <summary>
    /// //失败界面
    /// </summary>
    public static GameObject Lost(Dictionary<int, RaingListData> dic)
    {
        GameObject ReturnObj;
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "Lost") as GameObject;

        ReturnObj = UIMaid.SetCanvasByParent(obj);
        ReturnObj.transform.position = new Vector3(2.8f, 5, 0); ReturnObj.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        // While a ranking request is pending, this flag is true. The panel then shows the
        // localized loading text and hides all three rows instead of reading ranking data.
        if (socketTestKK.isCallBack_getRank)
        {
            ReturnObj.GetComponent<RankingListUI>().text.gameObject.SetActive(true);
            ReturnObj.GetComponent<RankingListUI>().text.text = Data.LanguageTextData["dataLoading"];
            ReturnObj.GetComponent<RankingListUI>().First.gameObject.SetActive(false);
            ReturnObj.GetComponent<RankingListUI>().Sceond.gameObject.SetActive(false);
            ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);
        }
        else
        {
            // The row count comes from dic, but names and scores come from Data.RaingListData at
            // indices 1 to 3, so both must hold the same entries. For example, dic.Count 2 fills
            // rows one and two from Data.RaingListData[1] and [2] and hides row three.
            switch (dic.Count)
            {
                case 0:
                    ReturnObj.GetComponent<RankingListUI>().text.gameObject.SetActive(true);
                    // This is a fixed string, while Win looks up the "noData" key in
                    // Data.LanguageTextData.
                    ReturnObj.GetComponent<RankingListUI>().text.text = "没有数据";
                    ReturnObj.GetComponent<RankingListUI>().First.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Sceond.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);
                    break;
                // Cases 1 to 3 do not touch the message label or the First row. Those keep the
                // active state the prefab was authored with.
                case 1:               
                    ReturnObj.GetComponent<RankingListUI>().Sceond.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);           
                    ReturnObj.GetComponent<RankingListUI>().Firstname.text = Data.RaingListData[1].Name;
                    ReturnObj.GetComponent<RankingListUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    break;
                case 2:                  
                    ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);              
                    ReturnObj.GetComponent<RankingListUI>().Firstname.text = Data.RaingListData[1].Name;
                    ReturnObj.GetComponent<RankingListUI>().Sceondname.text = Data.RaingListData[2].Name;
                    ReturnObj.GetComponent<RankingListUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    ReturnObj.GetComponent<RankingListUI>().Sceondscore.text = Data.RaingListData[2].Score.ToString();
                    break;
                case 3:           
                    ReturnObj.GetComponent<RankingListUI>().Firstname.text = Data.RaingListData[1].Name;
                    ReturnObj.GetComponent<RankingListUI>().Sceondname.text = Data.RaingListData[2].Name;
                    ReturnObj.GetComponent<RankingListUI>().Thirdname.text = Data.RaingListData[3].Name;
                    ReturnObj.GetComponent<RankingListUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    ReturnObj.GetComponent<RankingListUI>().Sceondscore.text = Data.RaingListData[2].Score.ToString();
                    ReturnObj.GetComponent<RankingListUI>().Thirdscore.text = Data.RaingListData[3].Score.ToString();
                    break;
                // More than three entries only logs; the rows stay as the prefab defines them.
                default:
                    Debug.Log("ChooseLevelScene_LevelChange switch Error!");
                    break;
            }
        }
        return ReturnObj;
    }

    /// <summary>
    /// 赢
    /// </summary>
    public static GameObject Win(Dictionary<int, RaingListData> dic)
    {
        GameObject ReturnObj;
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "Win") as GameObject;
        ReturnObj = UIMaid.SetCanvasByParent(obj);
        // Unlike Lost, Win keeps the canvas-centred local position and only enlarges the panel to
        // 1.5.
        ReturnObj.transform.localPosition = new Vector3(0, 0, 0);
        ReturnObj.transform.localScale = new Vector3(1.5f, 1.5f, 1);
        // Same loading branch as Lost: a pending ranking request hides the rows and shows the
        // loading text.
        if (socketTestKK.isCallBack_getRank)
        {
            ReturnObj.GetComponent<RankingListUI>().text.gameObject.SetActive(true);
            ReturnObj.GetComponent<RankingListUI>().text.text = Data.LanguageTextData["dataLoading"];
            ReturnObj.GetComponent<RankingListUI>().First.gameObject.SetActive(false);
            ReturnObj.GetComponent<RankingListUI>().Sceond.gameObject.SetActive(false);
            ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);
        }
        else
        {
            // Same row logic as Lost, with the count taken from dic and values from
            // Data.RaingListData at indices 1 to 3.
            switch (dic.Count)
            {
                case 0:
                    ReturnObj.GetComponent<RankingListUI>().text.gameObject.SetActive(true);
                    ReturnObj.GetComponent<RankingListUI>().text.text = Data.LanguageTextData["noData"];
                    ReturnObj.GetComponent<RankingListUI>().First.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Sceond.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);
                    break;
                case 1:
                    ReturnObj.GetComponent<RankingListUI>().Sceond.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Firstname.text = Data.RaingListData[1].Name;
                    ReturnObj.GetComponent<RankingListUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    break;
                case 2:
                    ReturnObj.GetComponent<RankingListUI>().Third.gameObject.SetActive(false);
                    ReturnObj.GetComponent<RankingListUI>().Firstname.text = Data.RaingListData[1].Name;
                    ReturnObj.GetComponent<RankingListUI>().Sceondname.text = Data.RaingListData[2].Name;
                    ReturnObj.GetComponent<RankingListUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    ReturnObj.GetComponent<RankingListUI>().Sceondscore.text = Data.RaingListData[2].Score.ToString();
                    break;
                case 3:               
                    ReturnObj.GetComponent<RankingListUI>().Firstname.text = Data.RaingListData[1].Name;
                    ReturnObj.GetComponent<RankingListUI>().Sceondname.text = Data.RaingListData[2].Name;
                    ReturnObj.GetComponent<RankingListUI>().Thirdname.text = Data.RaingListData[3].Name;
                    ReturnObj.GetComponent<RankingListUI>().Firstscore.text = Data.RaingListData[1].Score.ToString();
                    ReturnObj.GetComponent<RankingListUI>().Sceondscore.text = Data.RaingListData[2].Score.ToString();
                    ReturnObj.GetComponent<RankingListUI>().Thirdscore.text = Data.RaingListData[3].Score.ToString();
                    break;
                default:
                    Debug.Log("ChooseLevelScene_LevelChange switch Error!");
                    break;
            }
        }
        return ReturnObj;
    }

    /// <summary>
    /// 显示真实家的次数
    /// </summary>
    public static GameObject ShowChanceNum()
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "ShowChanceNum") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        return clone;
    }

    /// <summary>
    /// 显示时间粒子系统
    /// </summary>
    /// <returns></returns>
    public static GameObject TimePhysicalPower()
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "TimePhysicalPower") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);

        return clone;
    }

    /// <summary>
    /// 帮助界面
    /// </summary>
    /// <param name="imageCount"></param>
    /// <param name="imageName1"></param>
    /// <param name="imageName2"></param>
    /// <param name="imageName3"></param>
    /// <param name="imageText1"></param>
    /// <param name="imageText2"></param>
    /// <param name="imageText3"></param>
    /// <returns></returns>
    public static GameObject Help(int imageCount, string imageName1, string imageName2, string imageName3, string imageName4, string imageText1, string imageText2, string imageText3, string imageText4)
    {       
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "Help") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        // Puts the panel back at the canvas centre, the same value SetCanvasByParent already
        // applied.
        clone.transform.localPosition = Vector3.zero;
        // Each assignment looks up the direct child named ScrollRect and its HelpScrRec again, so
        // the Help prefab must have that child and component. All nine arguments are passed
        // through unchanged; ShowStar.texON passes 4 as imageCount.
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageCount = imageCount;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageName1 = imageName1;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageName2 = imageName2;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageName3 = imageName3;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageName4 = imageName4;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageText1 = imageText1;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageText2 = imageText2;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageText3 = imageText3;
        clone.transform.FindChild("ScrollRect").GetComponent<HelpScrRec>().ImageText4 = imageText4;

        return clone;
    }

    /// <summary>
    /// 成就的显示
    /// </summary>
    public static GameObject AchievementUI()
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "Achievement") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        // Moves the panel 100 canvas units below the centre.
        clone.transform.localPosition = new Vector3(0, -100, 0);
        return clone;
    }
    /// <summary>
    /// 选中成就的显示
    /// </summary>
    public static GameObject AchievementTextUI()
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "AchText")as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        return clone;
    }
    /// <summary>
    /// 购物商城
    /// </summary>
    public static GameObject UI_Window_shop()
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "UI_Window_shop") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        return clone;
    }
    /// <summary>
    /// 进入游戏的加载界面
    /// </summary>
    public static GameObject LoadingUI()
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "LoadingUI") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        return clone;
    }
    /// <summary>
    /// 宠物和汽车的查看界面
    /// </summary>
    public static GameObject ChackCarPet(int code)
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "ChackCarPet") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        // The code value is stored unchanged on ChackCarPetUI, which decides what it selects.
        clone.GetComponent<ChackCarPetUI>().code = code;
        return clone;
    }
    /// <summary>
    /// 进入下一关的界面
    /// </summary>
    /// <param name="levelNum">要进入关卡number</param>
    /// <returns></returns>
    public static GameObject ReadyToLevelUI(int levelNum)
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "ReadyToLevelUI") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        // Sets both the component's level number and its label. For example, 5 stores 5 and shows
        // "5".
        clone.GetComponent<ReadyToLevelUI>().LevelNum = levelNum;
        clone.GetComponent<ReadyToLevelUI>().LevelNumObj.text = levelNum.ToString();
        return clone;
    }

    /// <summary>
    /// 文字提示界面
    /// </summary>
    /// <param name="str"></param>
    /// <param name="sec"></param>
    public static GameObject TextUI(string str,float sec)
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "TextUI") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        // The text and sec go straight onto the TextUI component of the clone.
        clone.GetComponent<TextUI>().text.text = str;
        clone.GetComponent<TextUI>().sec = sec;
        return clone;
    }

    /// <summary>
    /// 确认购买的界面
    /// </summary>
    /// <param name="topText"></param>
    /// <param name="text"></param>
    /// <param name="cost"></param>
    /// <returns></returns>
    public static GameObject BuyUI(string topText, string text,int cost)
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "BuyUI") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        clone.GetComponent<BuyUI>().TopText.text = topText;
        clone.GetComponent<BuyUI>().Text.text = text;
        // The label is built from the cost, so 30 becomes "-30×". CostCount keeps the plain number
        // for BuyUI to use.
        clone.GetComponent<BuyUI>().Cost.text = "-"+cost+"×";
        clone.GetComponent<BuyUI>().CostCount = cost;
        return clone;
    }
    /// <summary>
    /// UIWindowEx 显示界面
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="topText">顶部文字</param>
    /// <param name="text">文字</param>
    /// <returns></returns>
    public static GameObject UIWindowEx(int type, string topText, string text)
    {
        GameObject obj = Resources.Load(SystemTextData.UIPreAddress + "UIWindowEx") as GameObject;
        GameObject clone = UIMaid.SetCanvasByParent(obj);
        clone.GetComponent<UIWindowEx>().TopText.text = topText;
        clone.GetComponent<UIWindowEx>().Text.text = text;
        // Type is stored as given; UIWindowEx decides what each value means.
        clone.GetComponent<UIWindowEx>().Type = type;
        return clone;
    }

    /// <summary>
    /// 设置开启的选项
    /// </summary>
    public static GameObject Options()
    {
        // The generic Resources.Load<GameObject> returns the prefab already typed, so no cast is
        // needed here.
        GameObject clone =UIMaid.SetCanvasByParent( Resources.Load<GameObject>(SystemTextData.UIPreAddress + "Options"));
       
        return clone;
    }





}
