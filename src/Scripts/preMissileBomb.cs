using UnityEngine;
using System.Collections;

public class preMissileBomb : MonoBehaviour {

	public GameObject player;
	private AudioSource _bomingAudioSource;

	// Use this for initialization
	void Start () {
		_bomingAudioSource = GetComponent<AudioSource> ();
		_bomingAudioSource.Play ();
		Destroy (gameObject,2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Test()
	{
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}


	public void PlayerStopHitAim()
	{
		PrePlayer.isKaiBeenHit = false;
		PrePlayer.isFireTouchKis = true;
	}
}
