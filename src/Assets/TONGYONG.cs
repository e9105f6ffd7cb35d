/*
 * Shared button handlers for UI objects. They cover scene loads and level entry through
 * ChooseLevelScene.LevelNumGlobal. They also open the achievement and options popups and report a
 * level give-up to StarSDK.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TONGYONG : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//通用场景切换
	public void  SceneChange(string str){

		SceneManager.LoadScene(str);

	}

	//选关数目通用
	public void LevelChange (int levelNum){
		AudioMaid.PlayAudioEX ("click",0);
		// Sets the level absolutely, unlike LevelButton.
		ChooseLevelScene.LevelNumGlobal = levelNum ; //获得按钮的对应关卡 传递到选关静态变量
		SceneManager.LoadScene ("GameLevels");  //选关场景

	}
	//LevelTop的按钮进入关卡(最大下一关)
	public void LevelButton(int Num){

		AudioMaid.PlayAudioEX ("click",0);
		// Entry needs only power above zero; PowerReduce clamps at 0 when LevelPower exceeds what
		// is left.
		if(PhysicalPower.PowerValue >0){
			//体力减少
			PhysicalPower.PowerReduce (SystemTextData.LevelPower);
			// Relative: Num is added to the current level, so 1 moves from level 4 to level 5.
			ChooseLevelScene.LevelNumGlobal += Num ; //获得按钮的对应关卡 传递到选关静态变量
			SceneManager.LoadScene ("GameLevels");  //选关场景
		}else{
			UIMaid.InsUIWindow (Data.LanguageTextData["powerOutTop"],Data.LanguageTextData["powerOutDoc"]);
		}

	}


	//弹出成就界面按钮
	public void TextButton (){
		AudioMaid.PlayAudioEX ("click",0);
		UIMaid.AchievementUI();
		// The button tagged "Achieve" is disabled, blocking repeat taps until WatiSec re-enables
		// it 2 seconds later.
		Button _bt = GameObject.FindGameObjectWithTag ("Achieve").GetComponent<Button> ();
		_bt.enabled = false;
		StartCoroutine (WatiSec(2,_bt));

	}

	IEnumerator WatiSec (float sec,Button bt)
	{
		yield return new WaitForSeconds (sec);
		bt.enabled = true;
	}
	public void TextShop (){
		AudioMaid.PlayAudioEX ("click",0);

	}

	//自我消灭
	public void  DestorySelf(){

		Destroy (this.gameObject);
	}

	public void SDKgivegup(){
		// Both calls take the current level number as text.
		StarSDK.give_up (ChooseLevelScene.LevelNumGlobal.ToString());
		StarSDK.SDKfailTask (ChooseLevelScene.LevelNumGlobal.ToString(), "give up");
	}

	public void Options (){
		AudioMaid.PlayAudioEX ("click",0);
		UIMaid.Options();
	}
}
