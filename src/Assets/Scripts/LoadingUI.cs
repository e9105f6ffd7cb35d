using UnityEngine;
using UnityEngine.UI;

public class LoadingUI : MonoBehaviour
{
	private GameObject _missile;

	// Use this for initialization
	void Start ()
	{
		_missile=transform.FindChild ("Missile").gameObject;
	}

	// Update is called once per frame
	void Update () {
		// Spins the Missile child around z at 50 degrees per second.
		_missile.transform.Rotate(new Vector3(0, 0, 50)*Time.deltaTime);

	}
}
