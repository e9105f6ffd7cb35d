/*
 * Car selection screen that keeps the chosen car code in the static CurrentCarPetCode.
 * CarPetPark_Chack and BuyUI read that field, and CheckCarPet opens the detail popup for the
 * pressed car.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarPetParkUI : MonoBehaviour {
	public static int CurrentCarPetCode;
	public Text butterText;
	public GameObject CarPet1;
	public GameObject CarPet2;
	public GameObject CarPet3;
	public GameObject CarPet4;
	public GameObject CarPet5;
	public GameObject CarPet6;
	public GameObject CarPet7;
	public GameObject CarPet8;
	public GameObject CarPet9;
	public  GameObject CarPet10;
	public  GameObject CarPet11;
	public  GameObject CarPet12;
	public  GameObject CarPet13;

	// Use this for initialization
	void Start () {

		// Each time the screen starts, the selection resets to car 1.
		CurrentCarPetCode = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//选车子按钮 进入检查界面
	public void  CheckCarPet( int code){

		Debug.Log ("button on " + code);
		CurrentCarPetCode = code;
		GameObject go = UIMaid.ChackCarPet (code);
	}

	//按钮 购买或者进场
	public void BuyAndGo (){
		// Equipped car: nothing changes. Owned car: it is equipped. Car not owned: only the label
		// changes by affordability; no purchase happens here.
		if (CurrentCarPetCode != StarSceneScr.CarCodeGlobal) {
			if (StarSceneScr.CarPossess [CurrentCarPetCode] == 1) {
				butterText.text = "出场";
				ExchangeCar (CurrentCarPetCode);
			} else {
				if (StarSceneScr.CanCountGlobal >= Data.CarData [CurrentCarPetCode].Cost) {
					butterText.text = "购买";
				} else {
					butterText.enabled = true;
					butterText.text = "不可买";
				}
			}
		} else {
			Debug.Log ("已经买了已经出场");
		}
	}
	public void  ExchangeCar ( int code){
		// Sets only the static field; ChangeCarPet in CarPetPark_Chack also writes CarCode to
		// PlayerPrefs.
		StarSceneScr.CarCodeGlobal = code;
	}
}
