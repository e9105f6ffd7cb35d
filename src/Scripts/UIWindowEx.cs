/*
 * This two-button dialog acts according to Type. For Type 1, Yes quits the application and calls
 * the AnySDK "exit" function, and No destroys the dialog. Any other Type only logs a message.
 */
using UnityEngine;
using UnityEngine.UI;
using anysdk;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class UIWindowEx : MonoBehaviour {
	public Text TopText;
	public Text Text;
	public int Type;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void YesButton()
	{
		switch(this.Type)
		{
		case 1:
			Application.Quit ();
			AnySDKUser.getInstance().callFuncWithParam("exit",(List<AnySDKParam>)null);
			break;
		default:
			Debug.Log("UIWindowEx Type not find!");
			break;
		}
	}

	public void NoButton()
	{
		
		switch(this.Type)
		{
		case 1:
			Destroy(this.gameObject);
			break;
		default:
			Debug.Log("UIWindowEx Type not find!");
			break;
		}
	}


}
