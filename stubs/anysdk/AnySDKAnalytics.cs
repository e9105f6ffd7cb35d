// Stand-in for the AnySDK Unity plugin's AnySDKAnalytics (anysdk namespace): analytics are not sent anywhere here,
// each event and its parameters are written to the log.
using System.Collections.Generic;
using System.Linq;

namespace anysdk
{
	public class AnySDKAnalytics
	{
		private static AnySDKAnalytics _instance;

		public static AnySDKAnalytics getInstance()
		{
			if (_instance == null)
				_instance = new AnySDKAnalytics();
			return _instance;
		}

		/// <summary>Logs "[AnySDK] logEvent NAME {key=value, ...}".</summary>
		public void logEvent(string eventId, Dictionary<string, string> paramMap)
		{
			string args = paramMap == null ? "" : string.Join(", ", paramMap.Select(p => p.Key + "=" + p.Value));
			UnityEngine.Debug.Log("[AnySDK] logEvent " + eventId + " {" + args + "}");
		}
	}
}
