/*
 * Confirmation dialog for buying the car in CarPetParkUI.CurrentCarPetCode. The left button only
 * closes it. The right one spends CostCount coins and marks the car owned both in memory and in
 * PlayerPrefs. It then sets CarPetPark_Chack.isChangAct so that screen redraws its button.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuyUI : MonoBehaviour {

	public  Text TopText;

	public Text Text;

	public Text Cost;

	public int  CostCount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	//取消
	public void  ButtonL(){

		AudioMaid.PlayAudioEX ("click",0);
		Destroy (this.gameObject);

	}

	public void ButtonR (){
		AudioMaid.PlayAudioEX ("click",0);
		// On a shortfall nothing is spent and the dialog stays open behind the message.
		if (StarSceneScr.CanCountGlobal >= CostCount) {
			Debug.Log ("CostCount"+CostCount);
			StarSceneScr.CanCountGlobal -= CostCount;
			// Coins are saved right after the deduction, so the purchase survives a restart.
			PlayerPrefs.SetInt ("CanCount",StarSceneScr.CanCountGlobal);
			StarSceneScr.CarPossess [CarPetParkUI.CurrentCarPetCode] = 1;
			PlayerPrefs.SetInt ("CarPossess"+CarPetParkUI.CurrentCarPetCode, 1);
			GameObject go  = UIMaid.TextUI (Data.LanguageTextData["buy"],2);
			Debug.Log (" CarPetParkUI.CurrentCarPetCode = " + CarPetParkUI.CurrentCarPetCode);
			CarPetPark_Chack.isChangAct = true;
			Destroy (this.gameObject);
		} else {

			UIMaid.TextUI (Data.LanguageTextData["notEnoughMoney"],2);
		}


	}


}
