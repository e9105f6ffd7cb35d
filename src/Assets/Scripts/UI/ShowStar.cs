/*
 * Helper button that overlays a number on every object tagged Star, using the star's
 * PreStar.GameObjData.StarNum to pick a prefab. ShowStarNum spawns the overlays into numObj and
 * disables the button. It then starts ShowClose, which destroys the overlays after three seconds
 * and enables the button again. Each press also logs an analytics event with the current level;
 * texON opens a four-page help window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ShowStar : MonoBehaviour {
    //显示一个排名的预设体
    public GameObject[] Num;
    //找拥有Star标签的物体
    GameObject[] starObj;
    //这是要显示排名的数组
    GameObject[] numObj;
    // Use this for initialization
    void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// 显示星星
    /// </summary>
   public void ShowStarNum()
    {
        AudioMaid.PlayAudioEX("click");
        starObj = GameObject.FindGameObjectsWithTag("Star");
        numObj = new GameObject[starObj.Length];
        //根据一共有多少天星星就 实例化几个预设体
        for (int i = 0; i < starObj.Length; i++)
        {
            // StarNum is 1-based: StarNum 3 picks Num[2], so Num needs a prefab for every star
            // count that appears.
            GameObject prefab = Num[starObj[i].GetComponent<PreStar>().GameObjData.StarNum - 1];
            // The overlay copies the star's x and y but fixes z at -0.1, whatever the star's own z
            // is.
            numObj[i] =Instantiate(prefab, new Vector3(starObj[i].transform.position.x, starObj[i].transform.position.y, -0.1F), prefab.transform.rotation) as GameObject;
        }
        // Keeps a second press from replacing numObj before ShowClose has destroyed the first
        // batch.
        GetComponent<Button>().enabled = false; //让按钮只按就用了
        StartCoroutine(ShowClose());
        //记数
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("level", ChooseLevelScene.LevelNumGlobal.ToString());
        paramMap.Add("Hello", "1");
        paramMap.Add("Hello2", "also 1");
        paramMap.Add("Last", "end");
        // Logs the I_touch_help event; only the level entry carries game state.
        StarSDK.SDKLogEvent("I_touch_help", paramMap);
    }

    public void texON()
    {
        UIMaid.Help(4, "act1.1-1", "act1.1-2", "act1.1-2", "act1.1-2", "蜥蜴M发射平台，点击，开火，命中，爆炸，一气呵成，是火箭弹中的豪杰", "“按我说的点下去，我们就能赢。”——阿尔伯特.罗斯福", "“按我说的点下去，我们就能赢。”——阿尔伯特.罗斯福", "“按我说的点下去，我们就能赢。”——阿尔伯特.罗斯福"
    );
    }

    public IEnumerator ShowClose()
    {
        yield return new WaitForSeconds(3);

        for (int i = 0; i < numObj.Length; i++)
        {
            Destroy(numObj[i]);
        }
        GetComponent<Button>().enabled = true; //让按钮只按就用了

    }
}
