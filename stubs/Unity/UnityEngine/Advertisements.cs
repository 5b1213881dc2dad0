// Stands in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown; once
// initialised every zone is ready while the device is online, and a video shown is reported watched
// to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		private static bool initialized;

		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId, bool testMode = false)
		{
			initialized = true;
		}

		public static bool isReady(string zoneId = null)
		{
			return initialized && Application.internetReachability != NetworkReachability.NotReachable;
		}

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			Debug.Log("Advertisement: video " + zoneId + " shown");
			if (options != null && options.resultCallback != null)
				options.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
