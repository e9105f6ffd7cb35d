/*
 * Fills a top-three ranking display once socketTestKK.isCallBack_getRank is raised. Update polls
 * that static flag, and GiveRanking shows one, two or three podium entries from
 * Data.RaingListData, then clears the flag so each response is drawn once. Head images go through
 * a disk cache: a file named by the URL's hash code under persistentDataPath, downloaded on first
 * use and read from the file afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class RankingListUI : MonoBehaviour
{
	public  GameObject First;
	public GameObject Sceond;
	public GameObject Third ;
	public Image Firsttouxiang;
	public  Image Sceondtouxiang ;
	public  Image Thirdtouxiang;
	public  Text Firstname ;
	public  Text Sceondname;
	public  Text Thirdname ;
	public  Text Firstscore ;
	public  Text Sceondscore ;
	public  Text Thirdscore ;
	public Text text;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (socketTestKK.isCallBack_getRank) {			
			GiveRanking ();

		}
	}

	void OnGUI ()
	{
	}

	private void GiveRanking ()
	{
		// Entries are read with keys 1 to Count, so the data is 1-based, and the case number
		// decides how many podium slots are shown.
		switch (Data.RaingListData.Count) {
		case 0:			
			// An empty list shows the no-data message and hides all three slots.
			text.gameObject.SetActive (true);
			text.text = "没有数据";
			First.gameObject.SetActive (false);
			Sceond.gameObject.SetActive (false);
			Third.gameObject.SetActive (false);
			break;
		case 1:
			text.gameObject.SetActive (false);
			First.gameObject.SetActive (true);
			Sceond.gameObject.SetActive (false);
			Third.gameObject.SetActive (false);
			Firstname.text = Data.RaingListData [1].Name;
			Firstscore.text = Data.RaingListData [1].Score.ToString ();
			SetAsyncImage (Data.RaingListData [1].IconAdress, Firsttouxiang);
			break;
		case 2:
			text.gameObject.SetActive (false);
			First.gameObject.SetActive (true);
			Sceond.gameObject.SetActive (true);
			Third.gameObject.SetActive (false);
			Third.gameObject.SetActive (false);
			Firstname.text = Data.RaingListData [1].Name;
			Sceondname.text = Data.RaingListData [2].Name;
			Firstscore.text = Data.RaingListData [1].Score.ToString ();
			Sceondscore.text = Data.RaingListData [2].Score.ToString ();
			SetAsyncImage (Data.RaingListData [1].IconAdress, Firsttouxiang);
			SetAsyncImage (Data.RaingListData [2].IconAdress, Sceondtouxiang);
			break;
		case 3:
			text.gameObject.SetActive (false);
			First.gameObject.SetActive (true);
			Sceond.gameObject.SetActive (true);
			Third.gameObject.SetActive (true);
			Firstname.text = Data.RaingListData [1].Name;
			Sceondname.text = Data.RaingListData [2].Name;
			Thirdname.text = Data.RaingListData [3].Name;
			Firstscore.text = Data.RaingListData [1].Score.ToString ();
			Sceondscore.text = Data.RaingListData [2].Score.ToString ();
			Thirdscore.text = Data.RaingListData [3].Score.ToString ();
			SetAsyncImage (Data.RaingListData [1].IconAdress, Firsttouxiang);
			SetAsyncImage (Data.RaingListData [2].IconAdress, Sceondtouxiang);
			SetAsyncImage (Data.RaingListData [3].IconAdress, Thirdtouxiang);
			Debug.Log ("Data.RaingListData[1].IconAdress" + Data.RaingListData [1].IconAdress);
			break;
		default:
			// More than three entries only logs here, and the slots keep whatever they showed
			// before.
			Debug.Log ("ChooseLevelScene_LevelChange switch Error!");
			break;
		}
		// The flag is reset in every case, so each response is handled once whatever its size.
		socketTestKK.isCallBack_getRank = false;
	}

	IEnumerator WaitForBoom ()
	{
		// Waits half a second, then activates this object and enables its Animator.
		yield return new WaitForSeconds (0.5f);
		gameObject.SetActive (true);
		GetComponent<Animator> ().enabled = true;
	}

	public string path{
		get{ return Application.persistentDataPath + "/";}
	}
	public void SetAsyncImage(string url,Image image){
		// The previous sprite is replaced by a blank one until the coroutine assigns the loaded
		// one.
		image.sprite=new Sprite();
		if (!File.Exists (path + url.GetHashCode ())) {
		
			StartCoroutine (DownloadImage (url,image));
		} else {
			
			StartCoroutine (LoadLocalImage (url,image));
		}
	}

	IEnumerator DownloadImage(string url,Image image){
		Debug.Log ("downloading new image:" + path + url.GetHashCode ());
		using WWW www = new WWW (url);
		yield return www;

		Texture2D tex2d = www.texture;
		byte[] pngData = tex2d.EncodeToPNG ();
		// Only error-free downloads are written to the cache; the sprite is still created from
		// whatever texture came back, with its pivot at the bottom-left.
		if (www.error == null)
			File.WriteAllBytes (path + url.GetHashCode (), pngData);

		Sprite m_sprite= Sprite.Create(tex2d,new Rect(0, 0,tex2d.width,tex2d.height),new Vector2(0,0));
		image.sprite =m_sprite;

	}
	IEnumerator LoadLocalImage(string url,Image image){
		string filePath = "file:///" + path + url.GetHashCode ();
		Debug.Log ("getting local image:"+filePath);
		using WWW www = new WWW (filePath);
		yield return www;

		Texture2D texture = www.texture;
		Sprite m_sprite= Sprite.Create(texture,new Rect(0, 0,texture.width,texture.height),new Vector2(0,0));
		image.sprite =m_sprite;

	}
}
