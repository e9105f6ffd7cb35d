//挂在每个场景上的组件，用于监测
using UnityEngine;

public class SceneMaid : MonoBehaviour
{

    private GameObject GameBGM;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		// Runs every frame in each scene that has this component.
		AnySDKMaid.SDKUpdate();
      
    }

    private void Check()
    {
        // Keeps a single background-music object across scene loads. When none exists, one is
        // loaded from Resources and marked DontDestroyOnLoad.
        GameBGM = GameObject.Find("GameBGM");
        if (GameBGM == null)
        {
            GameBGM = Instantiate(Resources.Load(SystemTextData.MaidAddress + "GameBGM") as GameObject);
            DontDestroyOnLoad(GameBGM);
        }
        else
        {
            Destroy(GameBGM);
        }
        var GameBGMLevel = GameObject.Find("GameBGMLevel");
        if (GameBGMLevel != null)
        {
            // The GameBGM reference is destroyed whenever a GameBGMLevel object exists.
            Destroy(GameBGM);
        }
    }
}
