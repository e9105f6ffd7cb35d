using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// Holds a code and a Button reference; Start and Update do nothing.
/// </summary>
public class ChackCarPetUI : MonoBehaviour {

	// Use this for initialization
	public int code;
	public GameObject Button;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
