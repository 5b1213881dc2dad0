// Stand-in for the mobile ad network's SDK (banners and interstitials): nothing is fetched or drawn;
// it records what the game asked it to show.
using System.Collections.Generic;

namespace AdNetwork
{
	public static class AdService
	{
		/// <summary>Each ad asked for, in order: "banner" or "interstitial".</summary>
		public static readonly List<string> Shown = new List<string>();

		public static void ShowBanner()
		{
			Shown.Add("banner");
		}

		/// <summary>No banner is drawn, so there is nothing to take away.</summary>
		public static void HideBanner()
		{
		}

		public static void ShowInterstitial()
		{
			Shown.Add("interstitial");
		}
	}
}
