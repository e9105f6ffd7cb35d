using UnityEngine;

public class lightRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime, so it turns 35 degrees per second at any frame rate.
		transform.Rotate(0f, 0f, 35f * Time.deltaTime);
	}
}
