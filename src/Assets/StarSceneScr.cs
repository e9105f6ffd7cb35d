/*
 * Startup scene script. Start first wipes outdated saves and initializes stamina. It then loads
 * the JSON data and fills static arrays of level stars, scores, items and owned cars from
 * PlayerPrefs for other screens to read. Last, it registers with AnySDK. UserExternalCall receives
 * AnySDK user callbacks and stores a labelled summary in StrGlobal.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using anysdk;

public class StarSceneScr : MonoBehaviour {
	public static int gameSaveGlobal;
	public static int[]    ScoreArrGlobal;//分数数组
	public static int[]    LevelStarGlobal; //星星数组
	public static int[]    CarPossess;  //拥有的车
	public static int	  CarCodeGlobal; //换上的宠物车
	public static int CanCountGlobal;  //拥有的金币
	public static int[]    HelpGlobal; //主道具数量
	public int    MaxLevelNum ; //游戏最大关卡数
	public static string StrGlobal;
	public GameObject ConLogo;
	// Use this for initialization
	void Start () {

		StarSDK.SDKOn ();
		// Must run before any PlayerPrefs read, since it may delete every key.
		SaveKiller ();
	
		PhysicalPower.PhysicalPowerStar ();  //体力初始化

		// The coin count defaults to 0 on a fresh save.
		CanCountGlobal = PlayerPrefs.GetInt ("CanCount",0);
		gameSaveGlobal= PlayerPrefs.GetInt ("gameSave",1);

		// Data must load before GetCar, which sizes CarPossess from Data.CarData.
		Data.LoadJsonData ();    //数据初始化
		GetLevelStar(MaxLevelNum); //所有关卡分数初始化
		GetScore ();        //分数排行初始化
		GetHelp ();     //设置主道具初始化
		GetCar ();
		CheckMusic(); //检查背景音乐有无
	 
		Achievement.LoadAchievement ();
		//通用字段

		string eventName = "1";
		Dictionary<string, string> paramMap = new Dictionary<string, string>();
		paramMap["test"] = "12345";
		AnySDKAnalytics.getInstance().logEvent(eventName, paramMap);

		// The callback is found by method name, so renaming UserExternalCall breaks it.
		AnySDKUser.getInstance().setListener(this, "UserExternalCall");
	}

	// Update is called once per frame
	void Update () {}

	//背景音乐检查
	void CheckMusic(){
		int musicMark = PlayerPrefs.GetInt("SystemMusicMark",1);
		// A missing key counts as music on.
		if(musicMark == 1){
			AudioListener.pause=false;
		}
		else{
			AudioListener.pause=true;
		}
	}
	//分数排行
	void GetScore(){
		// Sized MaxLevelNum+1 so level n sits at index n; index 0 stays unused.
		ScoreArrGlobal = new int[MaxLevelNum+1];
		for (int i = 1 ; i < ScoreArrGlobal.Length ; i ++) {
			ScoreArrGlobal[i] = PlayerPrefs.GetInt ("ScoreArr"+i,0);
		}
	}
	//每关星星
	void  GetLevelStar (int MaxLevelNum){
		LevelStarGlobal = new int[MaxLevelNum];
		for (int i  = 0; i<    MaxLevelNum; i++) {
			// The array is 0-based but the keys start at LevelStar1, so index 0 holds level 1.
			LevelStarGlobal[i]= PlayerPrefs.GetInt("LevelStar"+(i+1),0);
		}
	}

	//换车初始化
	void GetCar ()
	{
		// One extra slot lets car codes index the array directly.
		CarPossess = new int[Data.CarData.Count + 1];
		CarCodeGlobal = PlayerPrefs.GetInt ("CarCode",1) ;
		// Car 1 is marked owned in PlayerPrefs before the read loop, so the loop always reads it
		// as 1.
		if (PlayerPrefs.GetInt ("CarPossess1") != 1) {
			PlayerPrefs.SetInt ("CarPossess1",1);
		}
		// The bound is the code of the entry under key Count, which is the last car when codes run
		// 1..Count.
		for( int i = 1; i <= Data.CarData[Data.CarData.Count].code; i++){
			CarPossess[i] = PlayerPrefs.GetInt ("CarPossess"+ i,0);
		}
	}
	//功能道具初始化

	void GetHelp(){
		// 50 item slots, with slot i read from key Help(i+1).
		HelpGlobal=new int[50];
			for (int i = 0; i< 50; i++) {
				HelpGlobal [i] = PlayerPrefs.GetInt ("Help" + (i + 1), 0);
			}

		}


	//存档初始化
	void SaveKiller(){
		int checkSave = PlayerPrefs.GetInt ("checkSave",1);
		// Any save without the marker value 4 is erased once, then the marker is written so later
		// launches keep their data.
		if (checkSave != 4) {
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetInt ("checkSave",4);
		}
	}

	//没有存档的初始化功能
	void ClearSave(){
		PlayerPrefs.DeleteAll ();
	}

	//Logo_延时过场动画
	public IEnumerator  Test ()
	{
		// The logo stays on screen for one second.
		yield return new WaitForSeconds (1);
		Destroy (ConLogo);

	}
	//通用场景转换
	public void SceneChange (string str){
		SceneManager.LoadScene(str);
	}
   
//任务外部监听回调

	void UserExternalCall(string msg)
	{
		Debug.Log("UserExternalCall(" + msg + ")");

		Dictionary<string, string> stringToDictionary = AnySDKUtil.stringToDictionary(msg);
		// Each listed code picks a label for str; codes not listed, such as 4 or anything above
		// 16, leave it empty.
		int code = System.Convert.ToInt32(stringToDictionary["code"]);
		string str = string.Empty;
		string msg2 = stringToDictionary["msg"];

		switch (code) {

			case 0:
		{
			Debug.Log ("初始化SDK成功回调");
			AnySDKUtil.stringToDictionary (msg);
			// This value is replaced by the assignment after the switch.
			StrGlobal = AnySDKUtil.stringToDictionary (msg).ToString();
			str = "零";
			break;	
		}
					
			
			case 1:
        {
			Debug.Log ("初始化SDK失败回调");

			str = "1";
			break;	
		}

				
			case 2:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "2";
			break;	
		}

			case 3:
			case 5:
			case 6:
		{
			
			Debug.Log ("初始化SDK成功回调");

			str = "3";
			break;	
		}
		

			case 7:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "4";
			break;	
		}


		case 8:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "5";
			break;	
		}



		case 9:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "6";
			break;	
		}
		

		case 10:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "7";
			break;	
		}

		case 11:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "8";
			break;	
		}

		case 12:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "9";
			break;	
		}

				
			case 13:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "10";
			break;	
		}



		case 14:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "11";
			break;	
		}

			case 15:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "12";
			break;	
		}

		case 16:
		{
			Debug.Log ("初始化SDK成功回调");

			str = "13";
			break;	
		}


		

		}

		// The final summary combines the label, a separator and the ToString of the parsed
		// message.
		StrGlobal = str + " ：回调：" + AnySDKUtil.stringToDictionary (msg).ToString ();
	}



	}
