/*
 * Wraps AnySDK analytics. Each event method builds a string-to-string parameter map and passes it,
 * with an event name, to SDKLogEvent, the single call into AnySDKAnalytics. SDKOn fetches the
 * analytics and user instances at start. TestUserInfo instead nests its arguments as JSON under
 * user_info and passes them to Data.DynamicLoadPlayerMsgData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;
using anysdk;

//AnySDK统计的封装：每个方法上报一个事件，参数随事件一起上报
public static class StarSDK {

	//SDK启动（开始场景调用）
	public static void SDKOn () {
		// The returned instances are discarded; only the getInstance calls are made.
		AnySDKAnalytics.getInstance ();
		AnySDKUser.getInstance ();
		Debug.Log ("StarSDK On");
	}

	//任务记录 type:2失败 3完成
	public static void SDKlogTask (int type, string taskId, string info) {
		Dictionary<string, string> paramMap = new Dictionary<string, string> ();
		// The numeric type is sent as decimal text, for example 3 becomes "3".
		paramMap ["type"] = type.ToString ();
		paramMap ["task"] = taskId;
		paramMap ["info"] = info;
		SDKLogEvent ("logTask", paramMap);
	}

	//任务完成
	public static void SDKfinishTask (string taskId) {
		// Param builds a one-entry map, here {"task": taskId}.
		SDKLogEvent ("finishTask", Param ("task", taskId));
	}

	//任务失败
	public static void SDKfailTask (string taskId, string cause) {
		Dictionary<string, string> paramMap = Param ("task", taskId);
		paramMap ["cause"] = cause;
		SDKLogEvent ("failTask", paramMap);
	}

	//过关得到的星星数
	public static void win_0stars (string level) {
		// The star count is carried only by the event name, so each of the four methods sends just
		// the level.
		SDKLogEvent ("win_0stars", Param ("level", level));
	}
	public static void win_1stars (string level) {
		SDKLogEvent ("win_1stars", Param ("level", level));
	}
	public static void win_2stars (string level) {
		SDKLogEvent ("win_2stars", Param ("level", level));
	}
	public static void win_3stars (string level) {
		SDKLogEvent ("win_3stars", Param ("level", level));
	}

	//星星数不对
	public static void error_starCount (string level, string starCount) {
		Dictionary<string, string> paramMap = Param ("level", level);
		paramMap ["starCount"] = starCount;
		SDKLogEvent ("error_starCount", paramMap);
	}

	//关卡失败
	public static void lost (string level) {
		SDKLogEvent ("lost", Param ("level", level));
	}

	//放弃关卡
	public static void give_up (string level) {
		SDKLogEvent ("give_up", Param ("level", level));
	}

	//通用事件
	public static void SDKLogEvent (string eventName, Dictionary<string, string> paramMap) {
		// Every event in this class passes through here.
		AnySDKAnalytics.getInstance ().logEvent (eventName, paramMap);
	}

	//测试用：把玩家信息拼成微信的user_info再交给Data
	public static void TestUserInfo (string openid, string nickname, string sex, string province, string city, string country, string headimgurl, string unionid) {
		Dictionary<string, string> userInfo = new Dictionary<string, string> ();
		userInfo ["openid"] = openid;
		userInfo ["nickname"] = nickname;
		userInfo ["sex"] = sex;
		userInfo ["province"] = province;
		userInfo ["city"] = city;
		userInfo ["country"] = country;
		userInfo ["headimgurl"] = headimgurl;
		userInfo ["unionid"] = unionid;
		Dictionary<string, Dictionary<string, string>> msg = new Dictionary<string, Dictionary<string, string>> ();
		msg ["user_info"] = userInfo;
		// Serializes to {"user_info":{"openid":…,"unionid":…}} with the keys in the order set
		// above; a null argument is written as JSON null.
		Data.DynamicLoadPlayerMsgData (JsonSerializer.Serialize (msg));
	}

	/// <summary>
	/// Each call returns a new map, so callers can add more keys without affecting one another.
	/// </summary>
	static Dictionary<string, string> Param (string key, string value) {
		Dictionary<string, string> paramMap = new Dictionary<string, string> ();
		paramMap [key] = value;
		return paramMap;
	}
}
