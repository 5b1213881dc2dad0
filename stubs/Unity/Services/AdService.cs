// Stand-in for the mobile ad network's SDK (banners and interstitials): nothing is fetched or drawn;
// it records what the game asked it to show.
using System.Collections.Generic;

namespace AdNetwork
{
	public static class AdService
	{
		/// <summary>Each ad asked for, in order: "banner" or "interstitial".</summary>
		public static readonly List<string> Shown = new List<string>();

		/// <summary>True from ShowBanner until HideBanner.</summary>
		public static bool BannerVisible { get; private set; }

		public static void ShowBanner()
		{
			BannerVisible = true;
			Shown.Add("banner");
		}

		public static void HideBanner()
		{
			BannerVisible = false;
		}

		public static void ShowInterstitial()
		{
			Shown.Add("interstitial");
		}
	}
}
