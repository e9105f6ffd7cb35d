using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NextWord : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Plays a click and opens a window with the localized moreLevel title and text.
	/// </summary>
	public void NextWordButton(){
		AudioMaid.PlayAudioEX ("click", 0);
		UIMaid.InsUIWindow (Data.LanguageTextData ["moreLevelTop"], Data.LanguageTextData ["moreLevelDoc"]);
	}
}
