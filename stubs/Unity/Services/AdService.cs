// Stand-in for the mobile ad network's SDK (banners and interstitials): nothing is fetched or drawn;
// it records what the game asked it to show and tells the host.
using System.Collections.Generic;
using UnityEngine;

namespace AdNetwork
{
	public static class AdService
	{
		/// <summary>Each ad asked for, in order: "banner" or "interstitial".</summary>
		public static readonly List<string> Shown = new List<string>();

		public static void ShowBanner()
		{
			Shown.Add("banner");
			Engine.Tell("banner shown");
		}

		public static void HideBanner()
		{
			Engine.Tell("banner hidden");
		}

		public static void ShowInterstitial()
		{
			Shown.Add("interstitial");
			Engine.Tell("interstitial shown");
		}
	}
}
