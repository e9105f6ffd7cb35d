/*
 * This is a music toggle button. onoff is true while the AudioListener is unpaused, and the button
 * shows musicbtmpic2 then and musicbtmpic1 while paused.
 */
using UnityEngine;

public class musicbutton : MonoBehaviour {
	public bool onoff;
	// Use this for initialization
	void Start () {
		UnityEngine.UI.Image pngchange = this.GetComponent<UnityEngine.UI.Image>();
		// Start reads the static pause state rather than a stored value, so a button created in a
		// later scene matches whatever an earlier toggle left.
		switch (UnityEngine.AudioListener.pause) {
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
		var pngchange = this.GetComponent<UnityEngine.UI.Image>();
		// Pressing flips the global pause, onoff and the icon together, which keeps all three
		// matched.
		switch (onoff) 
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
