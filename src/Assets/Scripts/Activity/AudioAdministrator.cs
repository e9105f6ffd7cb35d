/*
 * Draws an immediate-mode GUI each OnGUI pass with play, stop and pause buttons for LevelBGM and a
 * volume slider. Start sets the starting volume to half, and AudioOn lets other code start the
 * track.
 */
using UnityEngine;

public class AudioAdministrator : MonoBehaviour {

		
	public AudioSource LevelBGM;
	public float MusicVolume;

	void Start () {
	
		MusicVolume = 0.5f;
	
	}
	

	void Update () {
	
	}

	/// <summary>
	/// 暂时使用公用的音乐播放器
	/// </summary>
	void OnGUI(){
		LevelBGM.enabled = true;
		if(GUI.Button(new Rect(10,10,100,50),"Player music")){
			if(!LevelBGM.isPlaying)
			{
				LevelBGM.Play();
			}
		}
		if(GUI.Button(new Rect(10,60,100,50),"Stop Music")){
			if(LevelBGM.isPlaying)
			{
				LevelBGM.Stop();
			}		
		}
		if(GUI.Button(new Rect(10,110,100,50),"Pause Music")){
			if(LevelBGM.isPlaying)
			{
				LevelBGM.Pause();
			}
		}


		MusicVolume = GUI.HorizontalSlider(new Rect(160,10,100,50),MusicVolume,0,1);
		GUI.Label(new Rect(160,50,300,20),"Music Volueme is"+(int)(MusicVolume*100)+"%");
		// The slider value reaches the AudioSource only while it is playing, so a change made
		// while paused or stopped applies on the first OnGUI pass after playback resumes.
		if(LevelBGM.isPlaying)
		{
			LevelBGM.volume = MusicVolume;
		}
	}



	public void AudioOn(){

		LevelBGM.Play();
		return;
	}


}
