/*
 * Wraps a Socket.IO connection for level-info, ranking and login requests. Start stores the
 * scene's SocketIOComponent in the static socket, so it must run before any static request
 * coroutine. Each request registers its reply handler with On, clears its completion flag and
 * emits. The handler loads the reply into Data through DynamicLoadRaingListData, sets the flag and
 * unregisters itself, so each request gets one handled reply. UserExternalCall parses SDK callback
 * messages and logs them by code.
 */
using UnityEngine;
using System.Collections;
using SocketIO;
using System.Collections.Generic;

public class socketTestKK : MonoBehaviour
{
    public static bool isCallBack = false;
    public GameObject obj;
	public static bool isCallBack_getRank = false;
    /// <summary>
    /// Shared by the static handlers and coroutines, so they work only after Start has assigned it.
    /// </summary>
    public static SocketIOComponent socket;

	// Use this for initialization
    void Start()
    {

		Debug.Log("test start");
        GameObject go = GameObject.Find("SocketIO");
        socket = go.GetComponent<SocketIOComponent>();
		isCallBack_getRank = false;
		isCallBack = false;
    }

	void OnDestroy()
	{
		// Removes handlers that may still be registered when no reply arrived.
		socket.Off("_getLevelInfoCallBack",TestGetLevelInfoCallBack);
		socket.Off("_getRankCallBack",TestGetRankCallBack);
	}

    // Update is called once per frame
    void Update()
    {

    }

	public static void TestGetLevelInfoCallBack(SocketIOEvent e){
		Debug.Log("isCallBack = "+isCallBack);
		Debug.Log("数据进入字典");
		Debug.Log(e);
        
		Data.DynamicLoadRaingListData(e.data.ToString());

		isCallBack = true;
		// Unregistering here means a second reply is ignored until _getLevelInfo registers the
		// handler again.
		socket.Off("_getLevelInfoCallBack",TestGetLevelInfoCallBack);
	}
	public static void TestGetRankCallBack(SocketIOEvent e){
		Debug.Log("数据进入字典");

		Debug.Log("TestWeiXintouxiang ||"+ e);
		Data.DynamicLoadRaingListData(e.data.ToString());

		isCallBack_getRank = true;
		socket.Off("_getRankCallBack",TestGetRankCallBack);
	}

	public static void _logInCallBack(SocketIOEvent e){
		Debug.Log("KKtest||"+e);
		// The login reply sets isCallBack_getRank.
		isCallBack_getRank = true;
		socket.Off("_logIn",_logInCallBack);
	}

	public static IEnumerator _getLevelInfo(int level ,string unionId)
	{
		// The handler is registered before emitting, so an immediate reply is not missed. The flag
		// is cleared for the caller to watch.
		socket.On("_getLevelInfoCallBack",TestGetLevelInfoCallBack);
		isCallBack = false;

		Debug.Log("发送消息开始关卡");
		Dictionary<string,string> dic = new Dictionary<string,string>();
		// The date uses the local time and the current culture's default format.
		dic.Add("cdate",System.DateTime.Now.ToString());
		dic.Add("level",level.ToString());
		dic.Add("unionId",unionId);
		JSONObject newObj = new JSONObject(dic);
		socket.Emit("_getLevelInfo",newObj);
        // Returns after one frame without waiting. Completion is signalled only by isCallBack.
        yield return 0;
	}
	public static IEnumerator _getRank(Dictionary<string,string> dic)
	{
		socket.On("_getRankCallBack",TestGetRankCallBack);
		isCallBack_getRank = false;
		
		Debug.Log("发送消息关卡结束");
		JSONObject newObj = new JSONObject(dic);
		socket.Emit("_getRank",newObj);
		
        yield return 0;
	}

	public static IEnumerator _testLogIn(Dictionary<string,string> dic)
	{
		socket.On("_logIn",_logInCallBack);

		Debug.Log ("KKtest|| 发送数据");
		JSONObject newObj = new JSONObject(dic);
		socket.Emit("_logIn",newObj);
        yield return 0;
	}

    IEnumerator BeepBoop() {
        // wait 1 seconds and continue
        yield return new WaitForSeconds(1);

        // Emits after a one-second wait, with no payload.
        socket.Emit("getVersion");
    }

	IEnumerator TrySendLevelStar()
	{
		
		Dictionary<string,string> dic = new Dictionary<string,string>();
		dic.Add("name","");
		dic.Add("level","");
		
		dic.Add("starTime","");
		
		
		
		JSONObject newObj = new JSONObject(dic);
		// Sends the three fields with empty values.
		socket.Emit("关卡开始",newObj);
        yield return 0;
	}

	IEnumerator TryGetRank()
    {
		Dictionary<string,string> dic = new Dictionary<string,string>();
		// Sends fixed values in a few fields and leaves the rest empty.
		dic.Add("cdate","2");
		dic.Add("level","99");
		dic.Add("name","玩家20");
		
		dic.Add("endTime","");
		dic.Add("score","");
		dic.Add("gold","");
		dic.Add("rebondCount","");
		dic.Add("cause","");
		
		
		
		
		JSONObject newObj = new JSONObject(dic);
		socket.Emit("_getRank",newObj);
        yield return 0;
    }

	IEnumerator GetVersion()
	{
		yield return new WaitForSeconds(1);
		string json = "{\"sender\":\"DRAVOLIN\",\"aaa\":\"111\"}";
		JSONObject versionObj = JSONObject.Create(json);
		
		socket.Emit("getVersion",versionObj);
		// The same payload is sent under two event names.
		socket.Emit("getRank",versionObj);
	}

    public void TestOpen(SocketIOEvent e) {
        Debug.Log("[SocketIO] Open received aaaaa: " + e.name + " " + e.data);
    }

    public void TestGetVersion(SocketIOEvent e) {
        Debug.Log("[SocketIO] Open received TestGetVersion: " + e.name + " " + e.data);
    }

    public void TestGetRank(SocketIOEvent e) {
        Debug.Log("[SocketIO] Open received TestGetRank: " + e.name + " " + e.data);

		// Expects the reply data to hold content.rank as an array whose first entry has a name.
		Debug.Log("test:"+e.data["content"]["rank"][0]["name"]);
		
		Debug.Log(e.ToString());
		Data.DynamicLoadRaingListData(e.data.ToString());
    }

    public void TestBoop(SocketIOEvent e) {
        Debug.Log("[SocketIO] Boop received: " + e.name + " " + e.data);
        // Returns early when the event has no data, before GetField is read.
        if (e.data == null) {
            return;
        }

        Debug.Log(
                   "#####################################################" +
                   "THIS: " + e.data.GetField("this").str +
                   "#####################################################"
               );
    }

    public void TestError(SocketIOEvent e) {
        Debug.Log("[SocketIO] Error received: " + e.name + " " + e.data);
    }

    public void TestClose(SocketIOEvent e) {
        Debug.Log("[SocketIO] Close received: " + e.name + " " + e.data);
    }



	void UserExternalCall(string msg)
	{
	Debug.Log("UserExternalCall(" + msg + ")");
	Dictionary<string, string> jsonToDic = anysdk.AnySDKUtil.stringToDictionary(msg);
	// Convert.ToInt32 throws FormatException on a non-numeric code. A message without a code or
	// msg key throws KeyNotFoundException.
	int code = System.Convert.ToInt32(jsonToDic["code"]);
	string msgContent = jsonToDic["msg"];
	switch (code)

	{

	    case 0:// 初始化成功

	        Debug.Log("初始化SDK成功回调");
			anysdk.AnySDKUtil.stringToDictionary(msg);

	    break;

	    case 1:// 初始化失败

	        Debug.Log("初始化SDK失败回调");
	            
	    break;
	        
	    case 2:// 登陆成功
	        Debug.Log("初始化SDK成功回调");
	    break;
	            
	    case 3:// 登陆失败
	    // Codes 3, 5 and 6 share one log call. Codes 4 and any value above 16 match no case and
	    // log nothing beyond the first line.
	    case 5:// 登出结果
	    case 6:// 切换账号结果
	        Debug.Log("初始化SDK成功回调");
	    break;
	        
	    case 7:// 支付成功
	        Debug.Log("初始化SDK成功回调");
	    break;
	        
	    case 8:// 支付失败
	        Debug.Log("初始化SDK成功回调");
	    break;
	        
	    case 9:// 支付取消
	        Debug.Log("初始化SDK成功回调");
	    break;
	        
	    case 10:// 支付超时
	        Debug.Log("初始化SDK成功回调");
	    break;
	        
	    case 11:// 退出结果
	        Debug.Log("初始化SDK成功回调");
	    break;

	    case 12:// 退出游戏
	        Debug.Log("初始化SDK成功回调");
	    break;

	    case 13:// 支持退出
	        Debug.Log("初始化SDK成功回调");
	    break;

	    case 14:// 不支持退出
	        Debug.Log("初始化SDK成功回调");
	    break;
	    
	    case 15:
	    // 游戏继续
	        Debug.Log("初始化SDK成功回调");
	    break;
	        
	    case 16:
	    // 切换账号
	        Debug.Log("初始化SDK成功回调");
	    break;
	}
	}
}
