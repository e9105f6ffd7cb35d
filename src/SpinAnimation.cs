/*
 * Starts a looping idle on the assigned Spine skeleton. It also exposes handlers that play a
 * one-shot hit and spawn a prefab from Resources.
 */
using UnityEngine;

public class SpinAnimation : MonoBehaviour
{
    public SkeletonAnimation Player_xiaoji;

    // Use this for initialization
    void Start()
    {
        Player_xiaoji.state.AddAnimation(0, "idle", true, 0);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void texBut()
    {
        // SetAnimation replaces track 0's current animation immediately, unlike the AddAnimation
        // queueing used in Start.
        Player_xiaoji.state.SetAnimation(0, "hit", false);
    }

    public void ddd()
    {
        GameObject obj = Instantiate(Resources.Load(SystemTextData.SpineAddress + "che_001")) as GameObject;
      

    }



}
