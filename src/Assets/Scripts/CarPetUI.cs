/*
 * Shows one car-pet slot in a selection screen. Start builds a display object for PetCode at this
 * slot's position, then fills the cost badge, and the button opens the park scene for that code.
 * Owned codes (StarSceneScr.CarPossess[PetCode] == 1) get the animated player prefab and the
 * others get a tinted sprite. GetPet must run before GetCost, because GetCost reads the prefab's
 * CarPet child.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using UnityEngine.SceneManagement;
public class CarPetUI : MonoBehaviour
{
	public Image CostImage;
	public Image CostChildImage;
	public Text CostCounText;
	public int PetCode;
	public Image Makr;
	public Image Can;
	GameObject pet;
	// Use this for initialization
	void Start ()
	{
		// Makr starts hidden, and nothing in this script turns it back on.
		Makr.GetComponent<Image> ().enabled = false;
		GetPet ();
		Debug.Log ("PetON!");
		GetCost ();

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	//获取宠物
	void GetPet ()
	{
		Debug.Log ("Pet GetPet!");
		// An empty object is created first so the two unowned branches can add a SpriteRenderer to
		// it; the owned branch destroys it and uses the prefab instead.
		pet = new GameObject ();
		//拥有
		if (StarSceneScr.CarPossess [PetCode] == 1) {			
			Destroy (pet);
			pet = Instantiate (Resources.Load (SystemTextData.PlayerAddress + "Player_" + Data.CarData [PetCode].Icon) as GameObject);
			pet.GetComponent<SpriteRenderer> ().enabled = false;
			pet.GetComponent<PrePlayer> ().enabled = false;
			pet.GetComponent<BoxCollider2D> ().enabled = false;				
		} else if (PetCode == 99) {
			pet.AddComponent<SpriteRenderer> ().sprite = Resources.Load (SystemTextData.CarImageAddress + "xiaoya", typeof(Sprite)) as Sprite;
			pet.transform.localScale = new Vector3 (0.2f, 0.2f, 1);
			// Code 99 is drawn fully black at a fifth of its size.
			pet.GetComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 1f);

		} else {
			pet.AddComponent<SpriteRenderer> ().sprite = Resources.Load (SystemTextData.CarImageAddress + Data.CarData [PetCode].Icon, typeof(Sprite)) as Sprite;
			pet.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			pet.GetComponent<SpriteRenderer> ().color = new Color (0.3f, 0.3f, 0.3f, 1f);
		}
			
		pet.transform.position = new Vector3 (transform.position.x, transform.position.y, 0f);
		// The net vertical offset from this slot is -0.41 for unowned codes and -0.41 + 0.8 =
		// +0.39 for owned ones.
		pet.transform.position += new Vector3 (0, -0.41f, 0f);
		//轆轆坐标
		if (StarSceneScr.CarPossess [PetCode] == 1) {
			//如果有
			pet.transform.position += new Vector3 (0, 0.8f, 0f);
		}
		Debug.Log ("Pet GetPet End!");

	}

	void GetCost ()
	{
		Debug.Log ("Pet GetCost!");

		if (StarSceneScr.CarPossess [PetCode] == 1) {
			//拥有
			Can.gameObject.SetActive (false);
			if (StarSceneScr.CarCodeGlobal == PetCode) {
				CostImage.sprite = Resources.Load (SystemTextData.UIImageAddress + "change/changge_bq2", typeof(Sprite)) as Sprite;
				CostChildImage.gameObject.SetActive (true);
				CostChildImage.sprite = Resources.Load (SystemTextData.UIImageAddress + "change/changge_lbl_dqsy", typeof(Sprite)) as Sprite;
				CostCounText.gameObject.SetActive (false);
			} else {
				CostImage.sprite = Resources.Load (SystemTextData.UIImageAddress + "change/changge_bq3", typeof(Sprite)) as Sprite;
				CostChildImage.gameObject.SetActive (true);
				CostChildImage.sprite = Resources.Load (SystemTextData.UIImageAddress + "change/changge_lbl_ygr", typeof(Sprite)) as Sprite;
				CostCounText.gameObject.SetActive (false);
			}
			// Queues the looping idle animation on track 0, which requires the owned prefab to
			// have a child named CarPet carrying a SkeletonAnimation.
			pet.transform.FindChild ("CarPet").GetComponent<SkeletonAnimation> ().state.AddAnimation (0, "idle", true, 0);
		} else {
			//没有
			CostCounText.text = Data.CarData [PetCode].Cost.ToString ();
		}
		Debug.Log ("Pet GetCost End!");

	}


	//按钮 （轆轆才有）
	public void OnButter ()
	{
		if (PetCode == 10) {
			UIMaid.TextUI ("即将开放", 1f);
		} else {
			AudioMaid.PlayAudioEX ("click", 0);
			// The chosen code is handed over through a static field, which the loaded scene can
			// read.
			CarPetParkUI.CurrentCarPetCode = PetCode;
			SceneManager.LoadScene ("CarPetPark_Chack");
		}
	}


}
