//AnySDK的每帧监测，由SceneMaid每帧调用
using UnityEngine;

public static class AnySDKMaid
{
    /// <summary>
    /// 按下返回键时打开退出游戏的窗口
    /// </summary>
    public static void SDKUpdate()
    {
        // GetKeyDown is true only on the frame Escape goes down, so holding it opens one window.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIMaid.UIWindowEx(1, Data.LanguageTextData["escGameTop"], Data.LanguageTextData["escGame"]);
        }
    }
}
