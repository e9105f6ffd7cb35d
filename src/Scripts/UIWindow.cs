/*
 * This is a popup dialog whose buttons play a click and close the window. When it was opened
 * inside the GameLevels scene, either button returns to ChooseLevelScene. Awake publishes the Self
 * prefab through the static SelfGlobal, so that InsUIWindow can spawn copies under the object
 * named Canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIWindow : MonoBehaviour {
	public static GameObject SelfGlobal;
	public GameObject Self;
	public Text TopText;
	public Text Text;
	public GameObject YES;
	public GameObject NO;
	public bool isInLevel;
	public int ButtonType;
	public string ButtonToString;
	// Use this for initialization
	void Start () {
		// This runs after Awake has cleared isInLevel, so the flag ends up true only in the
		// GameLevels scene.
		if (SceneManager.GetActiveScene ().name == "GameLevels") {
			isInLevel = true; 
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake()
	{
		SelfGlobal = Self;
		isInLevel = false;
	}

	public void UseUI(string top)
	{


		GameObject findobj = GameObject.Find ("Canvas");

	}

	public void DestorySelf()
	{
		
	}

	public static void InsUIWindow(string top,string text)
	{
		GameObject obj = GameObject.Find ("Canvas");
		GameObject obj2 = Instantiate (SelfGlobal, SelfGlobal.transform) as GameObject;
		obj2.transform.SetParent (obj.transform);
		obj2.transform.position = new Vector3 (2.8f, 5f, 0);
		obj2.transform.localScale = Vector3.one;
	}

	public void NOUi()
	{
		AudioMaid.PlayAudioEX ("click");
		if (isInLevel) {
			SceneManager.LoadScene ("ChooseLevelScene");

		}
		Destroy (this.gameObject);
		Debug.Log ("NOpc");
	}

	public void YESUI()
	{
		AudioMaid.PlayAudioEX ("click");
		if (isInLevel) {
			SceneManager.LoadScene ("ChooseLevelScene");

		}
		else if (ButtonType == 1) {
			SceneManager.LoadScene (ButtonToString);

		}
		Destroy (this.gameObject);
		Debug.Log ("YESpc");
	}

	public void AudioOn()
	{
		AudioMaid.PlayAudioEX ("click");
	}
}
