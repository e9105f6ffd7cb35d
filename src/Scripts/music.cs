using UnityEngine;

public class musicbutton : MonoBehaviour {
	public bool onoff;
	// Use this for initialization
	void Start () {
		GameObject music_kaiguan = this.gameObject;
		UnityEngine.UI.Image pngchange = this.GetComponent<UnityEngine.UI.Image>();
		bool k_if = UnityEngine.AudioListener.pause;
		switch (k_if) {
		case true:
			onoff=false;
			pngchange.overrideSprite= Resources.Load(SystemTextData.musicbtmpic1,typeof(Sprite)) as Sprite;
			break;
		case false:
			onoff=true;
			pngchange.overrideSprite= Resources.Load(SystemTextData.musicbtmpic2,typeof(Sprite)) as Sprite;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void music_button()
	{
		AudioMaid.PlayAudioEX ("click");
		GameObject music_kaiguan = this.gameObject;
		var pngchange = this.GetComponent<UnityEngine.UI.Image>();
		var k_if = onoff;
		switch (k_if) 
		{
		case true:
			UnityEngine.AudioListener.pause = true;
			onoff=false;
			pngchange.overrideSprite= Resources.Load(SystemTextData.musicbtmpic1,typeof(Sprite)) as Sprite;
			break;
		case false:
			UnityEngine.AudioListener.pause = false;
			onoff=true;
			pngchange.overrideSprite= Resources.Load(SystemTextData.musicbtmpic2,typeof(Sprite)) as Sprite;
			break;
		}
	}
}
