/*
 * Shows a remote image in this object's Image, starting with the player's head image. The image is
 * cached on disk under persistentDataPath with the URL's hash code as the file name, so later runs
 * load it from the local file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class ImageUI : MonoBehaviour
{
	public string path{
		get{ return Application.persistentDataPath + "/";}
	}

	// Use this for initialization
	void Start ()
	{
		SetAsyncImage (Data.PlayerMsg ["headimgurl"], GetComponent<Image> ());
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void LoadImageOnButton(){

		string url = Data.RaingListData [1].IconAdress;
		SetAsyncImage(url,GetComponent<Image> ());

	}


	public void SetAsyncImage(string url,Image image){
		// The old sprite is replaced with a blank one until the coroutine assigns the loaded
		// texture.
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
		// Only error-free downloads are cached, but the sprite is built either way, with its pivot
		// (0,0) at the bottom-left corner.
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
