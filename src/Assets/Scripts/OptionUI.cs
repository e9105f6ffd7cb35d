/*
 * Resizes the "bg" panel of an options menu: the button alternates between full height and a
 * shrinking step, and the "a" key forces the panel open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionUI : MonoBehaviour
{
	private GameObject _bg;
	private RectTransform _bgRectTransform;

	private bool isOpen;
	// Use this for initialization
	void Start ()
	{
		isOpen = true;
		_bg=transform.FindChild ("bg").gameObject;
		_bgRectTransform=transform.FindChild ("bg").GetComponent<RectTransform>() ;
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown("a")){
		
			_bgRectTransform.sizeDelta = new Vector2(166, 300);
		} ;
	}

	void OpenOption(){

		_bgRectTransform.sizeDelta = new Vector2(166, 300);
	}

	void CloseOption(){
		// This is a single lerp step toward 100, not an animation: from 300 at deltaTime 0.016 the
		// height becomes 100 + 200 * 0.016 = 103.2.
		_bgRectTransform.sizeDelta = new Vector2(166, Mathf.Lerp(100, _bgRectTransform.sizeDelta.y, Time.deltaTime));
	}

	public void OnButton()
	{
		// isOpen starts true, so the first press opens the panel.
		isOpen = !isOpen;
		if (isOpen == true) {
			CloseOption ();

		} else {
			OpenOption ();

		}

	}

	IEnumerator OpenOptionTime(){

		_bgRectTransform.sizeDelta = new Vector2(166,Mathf.Lerp(_bgRectTransform.sizeDelta.x,300, Time.deltaTime));
		yield return 0;
	}
}
