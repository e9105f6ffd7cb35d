/*
 * Detail popup for the car in CarPetParkUI.CurrentCarPetCode. Start fills in the name and
 * description, spawns the car's player prefab as a display-only preview, and sets the action
 * button by ownership. ButtonOn then either equips the car (ButtonType 1) or opens the buy dialog
 * (ButtonType 2). After either action, the static isChangAct flag makes Update rebuild the button
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarPetPark_Chack : MonoBehaviour {

	public Text text;

	public Text Name;

	public GameObject BuyButton;

	public Image BuyButtonImage;

	GameObject CarPetobj;

	SkeletonAnimation CarPet;

	/// <summary>
	/// 0 until GetButton sets 1 (equip) or 2 (buy); ButtonOn ignores any other value.
	/// </summary>
	int ButtonType;

	/// <summary>
	/// Static, so BuyUI can ask for a redraw after a purchase without holding a reference to this
	/// object.
	/// </summary>
	public static bool isChangAct ;
	// Use this for initialization
	void Start () {

		isChangAct = false;
		Debug.Log ("选中 = "+CarPetParkUI.CurrentCarPetCode);

		text.text = Data.CarData[CarPetParkUI.CurrentCarPetCode].Doc;

		Name.text = Data.CarData[CarPetParkUI.CurrentCarPetCode].Name + "：";
		string str = Data.CarData[CarPetParkUI.CurrentCarPetCode].Icon; 
		// The prefab is loaded twice: once to instantiate it and once to read its rotation.
		CarPetobj =Instantiate ((Resources.Load (SystemTextData.PlayerAddress+"Player_" +
			Data.CarData [CarPetParkUI.CurrentCarPetCode].Icon)) as GameObject, new Vector3 (1.95f, 2.52f, 0f), (Resources.Load (SystemTextData.PlayerAddress+"Player_" +
				Data.CarData [CarPetParkUI.CurrentCarPetCode].Icon) as GameObject).transform.rotation);
		
		CarPet = CarPetobj.transform.FindChild ("CarPet").GetComponent<SkeletonAnimation> ();
		// The renderer, PrePlayer and collider are turned off, so the spawned player serves only
		// as a preview of its skeleton animation.
		CarPetobj.GetComponent<SpriteRenderer>().enabled = false;
		CarPetobj.GetComponent<PrePlayer> ().enabled = false;
		CarPetobj.GetComponent<BoxCollider2D> ().enabled = false;
		CarPetobj.transform.localScale = new Vector3 (0.5f, 0.5f, 1f);

		 GetButton();
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is consumed once per set, so the button is rebuilt only after a change.
		if (isChangAct) {
			GetButton ();
			isChangAct = false;
		}
	}
	void GetButton (){
		//需要金币购买
		if (StarSceneScr.CarPossess [CarPetParkUI.CurrentCarPetCode] == 1) {
			//拥有+当前选中  按钮只出场选中
			if (StarSceneScr.CarCodeGlobal == CarPetParkUI.CurrentCarPetCode) {
				// Owned and equipped: the button is locked, and ButtonType keeps its previous
				// value.
				BuyButton.GetComponent<Button>().interactable = false;
				BuyButtonImage.sprite = Resources.Load (SystemTextData.UIImageAddress+"change/changge_lbl_ycz" , typeof(Sprite)) as Sprite;
				CarPet.state.AddAnimation(0, "idle", true, 0f);
			//拥有+未选中  变成出场
			} else {
				BuyButtonImage.sprite = Resources.Load (SystemTextData.UIImageAddress+"change/changge_lbl_cz" , typeof(Sprite)) as Sprite;
				ButtonType = 1;
				CarPet.state.AddAnimation(0, "idle", true, 0f);
			}
		//没拥有
		} else {
			BuyButtonImage.sprite = Resources.Load (SystemTextData.UIImageAddress+"change/changge_lbl_gm" , typeof(Sprite)) as Sprite;
			ButtonType = 2;
		}
	}

	void BuyCarPet (){
		// Only an affordable car opens the BuyUI dialog with its price; the coins are spent later
		// in BuyUI.ButtonR.
		if (Data.CarData [CarPetParkUI.CurrentCarPetCode].Cost <= StarSceneScr.CanCountGlobal) {
			UIMaid.BuyUI (Data.LanguageTextData["buyTop"],Data.CarData [CarPetParkUI.CurrentCarPetCode].Name,Data.CarData [CarPetParkUI.CurrentCarPetCode].Cost);
			Debug.Log ("买到");
		} else {
			UIMaid.TextUI (Data.LanguageTextData["notEnoughMoney"],2);
		}
		Debug.Log ("买完车");
	}


	void ChangeCarPet (){

		StarSceneScr.CarCodeGlobal = CarPetParkUI.CurrentCarPetCode; 
		// Persisting the choice lets StarSceneScr.GetCar restore it on the next launch.
		PlayerPrefs.SetInt ("CarCode",StarSceneScr.CarCodeGlobal);
		GameObject go = UIMaid.TextUI (Data.LanguageTextData["success"],2);
		isChangAct = true;
		// Keeps the success popup alive through a scene load such as ChangeScene.
		DontDestroyOnLoad (go);


	}
	public void ButtonOn (){

		switch (ButtonType)
		{
		case (1):
			ChangeCarPet ();
			break;
		case (2):
			BuyCarPet ();
			break;

		}  

	}



	public void ChangeScene (){
		UnityEngine.SceneManagement.SceneManager.LoadScene ("CarPetPark");


	}


	}
