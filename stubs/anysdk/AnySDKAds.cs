// Stand-in for the AnySDK Unity plugin's AnySDKAds, AdsType and AdsCode (anysdk namespace): there is no ad network
// here, so no ad type is supported and showing an ad reports AdsNetworkError to the listener.
using UnityEngine;

namespace anysdk
{
	public enum AdsType
	{
		AD_TYPE_FULLSCREEN = 1,
	}

	// Result codes of an ads callback message ("code").
	public enum AdsCode
	{
		AdsReceived = 0,
		AdsShown = 1,
		AdsDismissed = 2,
		AdsClicked = 3,
		AdsNetworkError = 4,
		AdsViewShown = 5,
		AdsViewDismissed = 6,
		AdsViewPresentFullScreenAd = 7,
	}

	public class AnySDKAds
	{
		private static AnySDKAds _instance;
		private MonoBehaviour _listener;
		private string _method;

		public static AnySDKAds getInstance()
		{
			if (_instance == null)
				_instance = new AnySDKAds();
			return _instance;
		}

		public void setListener(MonoBehaviour behaviour, string method)
		{
			_listener = behaviour;
			_method = method;
		}

		/// <summary>Always false: no ad network here.</summary>
		public bool isAdTypeSupported(AdsType adType)
		{
			return false;
		}

		/// <summary>Logs the request and reports {"code":"4","msg":...} (AdsNetworkError) to the listener.</summary>
		public void showAds(AdsType adType, int idx)
		{
			Debug.Log("[AnySDK] showAds " + adType + " " + idx + ": no ad network");
			AnySDKUtil.Report(_listener, _method, (int)AdsCode.AdsNetworkError, "no ad network");
		}
	}
}
