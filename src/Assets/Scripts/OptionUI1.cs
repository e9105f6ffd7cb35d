/*
 * Keeps the music toggle, AudioListener.pause and the saved SystemMusicMark preference in step,
 * and switches the loaded language text data.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionUI1 : MonoBehaviour
{
	// Use this for initialization
	//音乐
	public Toggle ToggleMusic;
	public Toggle ToggleLangCHS;
	public Toggle ToggleLangEN;
	int _musicMark;
	int makr;
	void Start ()
	{
		// A missing preference defaults to 1, which means music on.
		_musicMark = PlayerPrefs.GetInt ("SystemMusicMark", 1);
		InitToggle ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void InitToggle ()
	{
		if (_musicMark == 1) {
			ToggleMusic.isOn = true;
			AudioListener.pause = false;
		} else {
			ToggleMusic.isOn = false;
			AudioListener.pause = true;
		}
	}

	//音乐相关
	public void MusicOn (bool _isMusicOn)
	{
		AudioMaid.PlayAudioEX ("click", 0);
		if (_isMusicOn == false) {
			AudioListener.pause = true;
			// The setting is written to PlayerPrefs at once, so it survives restarts and Start
			// reads it back.
			PlayerPrefs.SetInt ("SystemMusicMark", 0);
			_musicMark = 0;
		} else {
			AudioListener.pause = false;
			PlayerPrefs.SetInt ("SystemMusicMark", 1);
			_musicMark = 1;
		}
	}


	//上架版语言切换
	public void LanguageCHS ()
	{
		// makr only counts language clicks for the log line.
		makr++;
		AudioMaid.PlayAudioEX ("click", 0);

		Data.LoadLanguageTextData ("CHS");
		Debug.Log ("CHS on ||"+makr);
	}
	public void LanguageEN ()
	{
		makr++;
		AudioMaid.PlayAudioEX ("click", 0);
		Data.LoadLanguageTextData ("EN");
		Debug.Log ("EN on||"+makr);
	}

	public void DestroySelf(){
		AudioMaid.PlayAudioEX ("click", 0);
		Destroy (gameObject);
	}
}
