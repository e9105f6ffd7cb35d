/*
 * These buttons switch Data's language text to CHS or EN. They also open a dialog whose title and
 * body come from the loaded language text under the keys outLevelTop and outLevelDoc.
 */
using UnityEngine;
using UnityEngine.UI;

public class langUI : MonoBehaviour {

	Text _tex;
	bool _isOpen ;
	// Use this for initialization
	void Start () {
		_isOpen = true;
		_tex = transform.FindChild ("Text").GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnButter()
	{
		Data.LoadLanguageTextData ("CHS");
		Debug.Log("CHS on");
	}

	public void OnEN()
	{
		Data.LoadLanguageTextData ("EN");
		Debug.Log("EN on");
	}

	public void OnWindow()
	{
		//退出游戏；
		UIMaid.InsUIWindow(Data.LanguageTextData["outLevelTop"],Data.LanguageTextData["outLevelDoc"]);
	}

}
