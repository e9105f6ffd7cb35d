/*
 * Static helpers that load a clip from Resources under SystemTextData.BGMAddress and play it.
 * PlayAudio swaps the clip on the AudioSource of the scene object tagged AudioMaid, so a new call
 * cuts off the previous sound. PlayAudioEX instantiates a fresh AudioMaid prefab per call and
 * schedules its destruction. Neither method reads its type argument.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class AudioMaid : MonoBehaviour
{
    //用来摧毁自己
    public GameObject Self;

    // Use this for initialization
    private void Start()
    {
    }



    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// 此方法为播放音乐使用，不会新开子物体，此物体销毁的时候，音乐也停止
    /// </summary>
    public static AudioSource PlayAudio(string name, int type)
    {
        GameObject AllMaids = GameObject.FindGameObjectWithTag("AudioMaid");
        AudioSource thisAudioSource = AllMaids.transform.GetComponent<AudioSource>();
        thisAudioSource.clip = Resources.Load(SystemTextData.BGMAddress + name) as AudioClip;
        
        thisAudioSource.Play();
        return thisAudioSource;
    }


    /// <summary>
    /// 此方法为播放音乐使用，会新开子物体，需要从预设体上进行加载
    /// </summary>
    /// <param name="name">. 音频的名字</param>
    /// <param name="type">. 音频的类型</param>
    public static AudioSource PlayAudioEX(string name, int type = 0)
    {
        GameObject AllMaids = Object.Instantiate(Resources.Load(SystemTextData.MaidAddress + "AudioMaid")) as GameObject;
        AudioSource thisAudioSource = AllMaids.transform.GetComponent<AudioSource>();
        thisAudioSource.clip = Resources.Load(SystemTextData.BGMAddress + name) as AudioClip;

        thisAudioSource.Play();

        // The delay is the clip length plus half a second, so the sound ends before the object and
        // its AudioSource are destroyed; the returned source is gone after that.
        Object.Destroy(AllMaids, thisAudioSource.clip.length + 0.5f);

        return thisAudioSource;
    }



    //等待一定时间在删除某物体，比如说女仆
    public static IEnumerable WaitTo(float second, GameObject obj)
    {
        yield return new WaitForSeconds(second);

        Object.Destroy(obj);
    }
}
