/*
 * Shows full-screen ads through the AnySDK ads plugin and receives the plugin's result messages.
 * Start fetches the AnySDKAds singleton and registers this component with the callback method name
 * AdsExternalCall. The callback parses the message string into a dictionary and switches on its
 * code. The two button methods differ only in whether ad support is checked before showing.
 */
using UnityEngine;
using anysdk;
using System;
using System.Collections.Generic;



public class ShowAds : MonoBehaviour
{
    private AnySDKAds _instance;

    void Start()
    {
        _instance = AnySDKAds.getInstance();
        // Start must run before either button is pressed, since showAds and showAds2 use
        // _instance.
        _instance.setListener(this, "AdsExternalCall");

    }

    void Update()
    {

    }
    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="msg"></param>
    void AdsExternalCall(string msg)
    {
        print("AdsExternalCall(" + msg + ")");

        Dictionary<string, string> dict = AnySDKUtil.stringToDictionary(msg);
        // The message must contain "code" and "msg" keys. A missing key throws
        // KeyNotFoundException, and a non-numeric code makes Convert.ToInt32 throw
        // FormatException.
        int code = Convert.ToInt32(dict["code"]);
        string msg2 = dict["msg"];

        switch (code)
        {
            case ((int)AdsCode.AdsReceived):
                break;

            case ((int)AdsCode.AdsShown):
                break;

            case ((int)AdsCode.AdsDismissed):
                break;

            case ((int)AdsCode.AdsClicked):
                break;

            case ((int)AdsCode.AdsNetworkError):
                break;

            case ((int)AdsCode.AdsViewShown):
                break;

            case ((int)AdsCode.AdsViewDismissed):
                break;

            case ((int)AdsCode.AdsViewPresentFullScreenAd):
                break;
        }
    }
    /// <summary>
    /// 摄制支持的类型广告
    /// </summary>
    private void showAds()
    {
        //default channel
        if (_instance.isAdTypeSupported(AdsType.AD_TYPE_FULLSCREEN))
        {
            // Shows the ad only when the default channel reports full-screen support; otherwise
            // the click does nothing.
            _instance.showAds(AdsType.AD_TYPE_FULLSCREEN, 1);
        }
    }
    /// <summary>
    /// 测试的非支持广告
    /// </summary>
    private void showAds2()
    {
        //default channel
        _instance.showAds(AdsType.AD_TYPE_FULLSCREEN, 1);
    }
    /// <summary>
    /// 用在按钮点击的时间
    /// </summary>
    public void ShowAdsButton()
    {
        // Entry point for a UI button; it goes through the support check in showAds.
        showAds();
    }
    /// <summary>
    /// 非支持型广告
    /// </summary>
    public void ShowAdsButton2()
    {
        showAds2();
    }
}
