/*
 * Every frame, this shows the mission count and the current level number as two-digit sprite
 * images. The twenty NumA/NumB objects serve only as sprite sources. Start gathers them into
 * arrays indexed by digit, and MissileNumChang copies each digit's sprite onto the tens and ones
 * images.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINumber : MonoBehaviour {


	public GameObject UIMissileNum10;
	public GameObject UIMissileNum1;

	public GameObject UILevelName10;
	public GameObject UILevelName1;

	public GameObject NumA0;
	public GameObject NumA1;
	public GameObject NumA2;
	public GameObject NumA3;
	public GameObject NumA4;
	public GameObject NumA5;
	public GameObject NumA6;
	public GameObject NumA7;
	public GameObject NumA8;
	public GameObject NumA9;

	public GameObject NumB0;
	public GameObject NumB1;
	public GameObject NumB2;
	public GameObject NumB3;
	public GameObject NumB4;
	public GameObject NumB5;
	public GameObject NumB6;
	public GameObject NumB7;
	public GameObject NumB8;
	public GameObject NumB9;

	GameObject[] arrNumA;
	GameObject[] arrNumB;
     
	// Use this for initialization
	void Start () {
		// Order matters here, because an object's position in the array is the digit it shows, so
		// arrNumA[7] must hold the sprite for 7.
		arrNumA = new GameObject[]{ NumA0, NumA1, NumA2, NumA3, NumA4, NumA5, NumA6, NumA7, NumA8, NumA9 };
		arrNumB = new GameObject[]{ NumB0, NumB1, NumB2, NumB3, NumB4, NumB5, NumB6, NumB7, NumB8, NumB9 };
	}
	
	// Update is called once per frame
	void Update () {
		MissileNumChang ();
	}

	void OnGUI()
	{
	}

	void MissileNumChang()
	{
		// Counts below 10 get a leading zero, so 5 shows as 05.
		if (GameLevelScr.MissionCount < 10) {
			UIMissileNum1.GetComponent<Image> ().sprite = arrNumB [GameLevelScr.MissionCount].GetComponent<Image> ().sprite;
			UIMissileNum10.GetComponent<Image> ().sprite = arrNumB [0].GetComponent<Image> ().sprite;
		} else if (GameLevelScr.MissionCount < 100) {
			// This splits the count into digits: 47 gives Y = 7 and X = (47 - 7) / 10 = 4.
			int Y = GameLevelScr.MissionCount % 10;
			int X = (GameLevelScr.MissionCount - Y) / 10;
			UIMissileNum1.GetComponent<Image> ().sprite = arrNumB [Y].GetComponent<Image> ().sprite;
			UIMissileNum10.GetComponent<Image> ().sprite = arrNumB [X].GetComponent<Image> ().sprite;
		}
		else//超过99，就显示99
		{
			UIMissileNum1.GetComponent<Image> ().sprite = arrNumB [9].GetComponent<Image> ().sprite;
			UIMissileNum10.GetComponent<Image> ().sprite = arrNumB [9].GetComponent<Image> ().sprite;
			}

		// The level number uses the NumA set. At 100 or more neither branch runs, so the level
		// images keep their previous sprites.
		if (ChooseLevelScene.LevelNumGlobal < 10) {
			UILevelName1.GetComponent<Image> ().sprite = arrNumA [ChooseLevelScene.LevelNumGlobal].GetComponent<Image> ().sprite;
			UILevelName10.GetComponent<Image> ().sprite = arrNumA [0].GetComponent<Image>().sprite;

		} else if (ChooseLevelScene.LevelNumGlobal < 100) {
			int Y = ChooseLevelScene.LevelNumGlobal % 10;
			int X = (ChooseLevelScene.LevelNumGlobal - Y) / 10;
			UILevelName1.GetComponent<Image> ().sprite = arrNumA [Y].GetComponent<Image> ().sprite;
			UILevelName10.GetComponent<Image> ().sprite = arrNumA [X].GetComponent<Image> ().sprite;
		}
	}

	void NumToArt(int num,float size)
	{
		
	}
}
