/*
 * Sends a login event through the scene's SocketIO component and loads the level-select scene once
 * the reply arrives. DengLu registers TestLogIN for the logIn event, emits the request through
 * SocketLogIn and Stardd, then starts ChanceScene, which polls the isCallBack flag that TestLogIN
 * sets. YouKeDengLu only opens a UI window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SocketIO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Quobject.EngineIoClientDotNet.ComponentEmitter;

public class LogIn : MonoBehaviour
{
    #region  连接
    private SocketIOComponent _socketIo;
    private string _userName;
    private string _userPassword;
    #endregion

    void Start()
    {
        // Needs a GameObject named SocketIO with a SocketIOComponent in the scene; otherwise later
        // calls on _socketIo throw.
        _socketIo = GameObject.Find("SocketIO").GetComponent<SocketIOComponent>();
        Debug.Log("SIO 这里打开");
    }
    void Update()
    {
    }
    #region --------Socket业务逻辑

    private void SocketLogIn()//----告诉服务器登陆
    {
        // Cleared before each emit so ChanceScene waits for the reply to this request.
        isCallBack = false;
        StartCoroutine(Stardd());
    }

    private bool isCallBack = false;
    //--------等待回调
    public IEnumerator ChanceScene()
    {
        // WaitForSeconds(0) resumes on the next frame, so the flag is checked once per frame.
        while (!isCallBack)
        {
            yield return new WaitForSeconds(0f);
        }
        SceneManager.LoadScene("ChooseLevelScene");
    }
    //--------按钮触发socket
    public IEnumerator Stardd()
    {
        string testStr = string.Empty;
        {
            var JsObj = JSONObject.Create(testStr);
            _socketIo.Emit("logIn", JsObj);
            yield return 0;

        }
    }
    //--------socket回调函数
    public void TestLogIN(SocketIOEvent e)
    {
        Debug.Log("SIO 这里收到回调");
        Debug.Log(e.data);
        isCallBack = true;
        // Unsubscribes at once so a repeated logIn reply does not run this handler again.
        _socketIo.Off("logIn", TestLogIN);
        Debug.Log("KKtest||SIO 赋值完了，关闭");

        Dictionary<string, string> loginMsg = new Dictionary<string, string>();
        loginMsg.Add("cdate", DateTime.Now.ToString());
        // Missing nickname, unionid or headimgurl keys in Data.PlayerMsg throw
        // KeyNotFoundException.
        loginMsg.Add("nickName", Data.PlayerMsg["nickname"]);
        loginMsg.Add("unionId", Data.PlayerMsg["unionid"]);
        loginMsg.Add("headImgUrl", Data.PlayerMsg["headimgurl"]);
        Debug.Log("KKtest|| 发送了_testLogIn" + string.Join(", ", loginMsg));
        StartCoroutine(socketTestKK._testLogIn(loginMsg));
    }

    #endregion
    //登陆函数
    public void DengLu()
    {
        Debug.Log("ON!");
        // Stops earlier ChanceScene waits so repeated presses leave one waiting coroutine; Off
        // before On keeps a single registration of TestLogIN.
        StopAllCoroutines();
        _socketIo.Off("logIn", TestLogIN);
        _socketIo.On("logIn", TestLogIN);
        SocketLogIn();

        StartCoroutine(ChanceScene());
    }
    #region 游客登陆
    public void YouKeDengLu()
    {
        GameObject uiWindow = UIMaid.InsUIWindow(Data.LanguageTextData["touristTop"], Data.LanguageTextData["touristDoc"]);
        uiWindow.GetComponent<UIWindow>().ButtonType = 1;
        uiWindow.GetComponent<UIWindow>().ButtonToString = "ChooseLevelScene";
    }
    #endregion
}
