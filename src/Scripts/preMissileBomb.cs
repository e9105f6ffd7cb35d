/*
 * This explosion effect plays its AudioSource on Start and destroys itself two seconds later.
 * PlayerStopHitAim clears PrePlayer.isKaiBeenHit and sets PrePlayer.isFireTouchKis.
 */
using UnityEngine;
using System.Collections;

public class preMissileBomb : MonoBehaviour {

	public GameObject player;
	private AudioSource _boomingAudioSource;

	// Use this for initialization
	void Start () {
		_boomingAudioSource = GetComponent<AudioSource> ();
		_boomingAudioSource.Play ();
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
