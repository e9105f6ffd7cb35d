// Stand-in for the AnySDK Unity plugin's AnySDKUser (anysdk namespace): no sign-in here. The listener hears the
// SDK's init result (code 0) at once; plugin functions called by name are only logged.
using System.Collections.Generic;
using UnityEngine;

namespace anysdk
{
	public class AnySDKUser
	{
		private static AnySDKUser _instance;
		private MonoBehaviour _listener;
		private string _method;

		public static AnySDKUser getInstance()
		{
			if (_instance == null)
				_instance = new AnySDKUser();
			return _instance;
		}

		/// <summary>Keeps the listener and reports {"code":"0","msg":"init success"} to it by SendMessage(method, msg).</summary>
		public void setListener(MonoBehaviour behaviour, string method)
		{
			_listener = behaviour;
			_method = method;
			AnySDKUtil.Report(_listener, _method, 0, "init success");
		}

		/// <summary>Logs the call ("exit" on quitting); reports nothing.</summary>
		public void callFuncWithParam(string functionName, List<AnySDKParam> param)
		{
			Debug.Log("[AnySDK] user callFuncWithParam " + functionName + " (" + (param == null ? 0 : param.Count) + " params)");
		}
	}
}
