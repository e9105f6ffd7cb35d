using UnityEngine;
using UnityEngine.UI;
public class CanUI : MonoBehaviour {

	Text _canCountText;
	// Use this for initialization
	void Start () {

		_canCountText = transform.FindChild ("CanCount").GetComponent <Text>();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame so the display follows any change to CanCountGlobal.
		_canCountText.text = StarSceneScr.CanCountGlobal.ToString ();

	}
}
