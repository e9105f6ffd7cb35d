/*
 * Builds the achievement list for one achievement type. SetUpAchObj clears the rows under Parent,
 * collects the codes of that type from Data.Achievement, and instantiates one prefab row per code
 * through SetAchObj. Each row reads the player's progress from Achievement's static counters and
 * picks trophy sprites by difficulty and type. It then shows either the finished text or the
 * target text, with a progress bar. Parent's height is then resized to fit the rows. Start shows
 * type 1, and PageChange switches type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AchievementUI : MonoBehaviour {
	public GameObject obj;

	public GameObject Parent;
	AchievementData achData;
	/// <summary>
	/// Codes shown by the last SetUpAchObj call, in Data.Achievement key order.
	/// </summary>
	List<int> _codeList;
	// Use this for initialization
	void Start () {
		SetUpAchObj (1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void  InsTxet(){

		GameObject go = Instantiate (obj);
		go.transform.SetParent (Parent.transform);
		// SetParent keeps world scale by default, so the local scale is reset to one to show the
		// prefab at its own size under Parent.
		go.transform.localScale = Vector3.one;
	}
	void InsText2(){
		GameObject go = Instantiate (Resources.Load (SystemTextData.UIPreAddress+"AhcObj"))as GameObject;
		go.transform.SetParent (Parent.transform);
		go.transform.localScale = Vector3.one;
	}
	void SetAchObj (int code) {
		string str = string.Empty;
		string msgStr = string.Empty;
		float count = 0.0f;

		GameObject go = Instantiate (Resources.Load (SystemTextData.UIPreAddress+"AhcObj"))as GameObject;
		go.transform.SetParent (Parent.transform);
		go.transform.localScale = Vector3.one;
		//查询数据
		AchievementData achData = GetAchData (code);
		//查看完成度
		switch (achData.Type) {
		case(int) AchievementManager.achievementType.starCount:
			// Progress comes from the static counter that matches the achievement's type; an
			// unlisted type logs and leaves count at 0, so the row shows as not done.
			count = Achievement.StarCountGlobal;
			break;
		case(int) AchievementManager.achievementType.loginCount:
			count = Achievement.DengLuCountGlobal;
			break;
		case(int) AchievementManager.achievementType.oneShotCount:
			count = Achievement.OneShotCountGlobal;
			break;
		case(int) AchievementManager.achievementType.loseCount:
			count = Achievement.LoseCountGlobal;
			break;

		default:
			Debug.Log ("AchievementUI_SetAchObj_achData.Type Error!");
			break;

		}


		//选择成就难度 

		go.transform.FindChild ("markBG").GetComponent<Image> ().sprite = Resources.Load (SystemTextData.AchAtrAddress + "trophy_lv" + achData.GroupOrder, typeof(Sprite)) as Sprite;
		//选择成就类型
		go.transform.FindChild ("markBG").transform.FindChild ("mark").GetComponent<Image> ().sprite = Resources.Load (SystemTextData.AchAtrAddress + "trophy_p" + achData.Type, typeof(Sprite)) as Sprite;
		//选择成就难度对应的图片
		switch (achData.GroupOrder) {
		// GroupOrder 1 to 3 shrink the mark to 0.7; 4 to 6 scale it to 0.9 and raise it 6 units; 7
		// only raises it 7 units; any other value logs and keeps the prefab's layout.
		case 1:
		case 2:
		case 3:
			go.transform.FindChild ("markBG").transform.FindChild ("mark").transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
			break;
		case 4:
		case 5:
		case 6:

			go.transform.FindChild ("markBG").transform.FindChild ("mark").transform.localScale = new Vector3 (0.9f, 0.9f, 1f);
			go.transform.FindChild ("markBG").transform.FindChild ("mark").transform.localPosition = new Vector3 (0f, 6f, 0f);
			break;
		case 7:
			go.transform.FindChild ("markBG").transform.FindChild ("mark").transform.localPosition = new Vector3 (0f, 7f, 0f);
			break;
		default:
			Debug.Log ("AchievementUI_SetAch_switch_ERROR!");
			break;	
		}
		//成就完成度 这个是重中之重！！！！
		if (count >= achData.Count) {
			msgStr = achData.Document;
			str = achData.Count + "/" + achData.Count;
		} else {
			msgStr = achData.DocumentTarget;
			str = (int)count + "/" + achData.Count;
			go.GetComponent<Image> ().color = Color.gray;
			go.transform.FindChild ("markBG").GetComponent<Image> ().color = Color.gray;
			go.transform.FindChild ("markBG").transform.FindChild ("mark").GetComponent<Image> ().color = Color.gray;
		}

		go.transform.FindChild ("Text").GetComponent<Text> ().text = msgStr; 
		// The fraction fills the bar, e.g. 3 of 10 gives 0.3; a value above 1 is clamped by the
		// Slider to its range.
		go.transform.FindChild ("Slider").GetComponent<Slider> ().value = count / achData.Count;
		go.transform.FindChild ("Slider").transform.FindChild ("Text").GetComponent<Text> ().text = str;

	}
		
	//按照成就的编号获得成就的数据
	//get achievementDate by code
	AchievementData GetAchData(int code){
		
		// Starts from a fresh object, so an unmatched code returns default fields rather than
		// null.
		AchievementData  achData = new AchievementData();
		// Keys are walked from 1 to Count, so the lookup expects keys to run 1..Count without
		// gaps.
		for (int i = 1; i <= Data.Achievement.Count; i++) {
			if (Data.Achievement [i].code == code) {
				achData = Data.Achievement [i];
				break;
			}
		}
		return (achData);
	}
	//获得成就需要完成难度个数个对应的成就编号
	List<int> TypeOfCode (int type){
		List<int> intValue = new List<int>();
		// Same key walk as GetAchData, keeping every code whose Type matches, in key order.
		for(int i = 1 ; i <= Data.Achievement.Count; i++){
			if (Data.Achievement [i].Type == type) {
				intValue.Add(Data.Achievement [i].code);
			}
		}
		return  intValue;
	}
		
	//最开始加载成就界面时需要完成的成就个数
	public	void SetUpAchObj(int type){
		// Old rows are cleared before the new page is built.
		DestoryAchObj ();
		_codeList = TypeOfCode (type);
		for (int i = 0; i < _codeList.Count; i++) {
			SetAchObj (_codeList [i]);
		}
		//改变rectTransform大小
		float x;
		x = Parent.GetComponent<RectTransform> ().sizeDelta.x;
		float y;
		// Height fits one cell plus spacing per row: 8 rows with a 100 cell and 10 spacing give
		// 880; the width is kept.
		y = (Parent.GetComponent<GridLayoutGroup> ().cellSize.y + Parent.GetComponent<GridLayoutGroup> ().spacing.y) * _codeList.Count;

		Parent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (x, y);

		// Each page opens at the same fixed offset.
		Parent.GetComponent<RectTransform> ().localPosition = new Vector3 (0, -553, 0);

	}
		
	//销毁成就界面里所有的物体
	public void DestoryAchObj(){
		// Destroy takes effect at the end of the frame, so the children stay in place while the
		// loop runs and index i stays valid up to the captured count.
		int count = Parent.transform.childCount;
		for (int i =0; i < count; i ++) {
			Destroy ( Parent.transform.GetChild (i).gameObject);
		}
	}

	//销毁成就界面
	public void DestorySlef(){
		AudioMaid.PlayAudioEX ("click",0);
		Destroy (this.gameObject);
	}
	public void PageChange (int type){
		// Type 0 is ignored, so no page sound plays and no rebuild happens.
		if (type != 0) {
			AudioMaid.PlayAudioEX ("fanye",0);
			SetUpAchObj (type);
		}
	}

}
