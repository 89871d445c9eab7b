// Stands in for the Google Mobile Ads plug-in (the ad network), which can't be had here.
// No network is touched: shows are reported to the host through AdHost.Shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The host's view of the ads: every ad created, and a hook told of each show.
	/// </summary>
	public static class AdHost
	{
		/// <summary>
		/// Invoked on every successful show with "banner <unitId>" or "interstitial <unitId>".
		/// </summary>
		public static Action<string> Shown;

		/// <summary>
		/// Every banner created since the last Reset, oldest first.
		/// </summary>
		public static readonly List<BannerView> Banners = new List<BannerView>();

		/// <summary>
		/// Every interstitial created since the last Reset, oldest first.
		/// </summary>
		public static readonly List<InterstitialAd> Interstitials = new List<InterstitialAd>();

		/// <summary>
		/// Forgets every ad created so far. The Shown hook is left as it is.
		/// </summary>
		public static void Reset()
		{
			Banners.Clear();
			Interstitials.Clear();
		}

		internal static void ReportShown(string description)
		{
			Action<string> shown = Shown;
			if (shown != null)
			{
				shown(description);
			}
		}
	}
}
