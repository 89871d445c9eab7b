// Stands in for the Google Mobile Ads plug-in (the ad network), which can't be had here.
// Loading always succeeds; a destroyed interstitial can't load or show.
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// A full-screen ad. Every interstitial created is listed in AdHost.Interstitials.
	/// </summary>
	public class InterstitialAd
	{
		public string AdUnitId { get; private set; }

		/// <summary>
		/// True once LoadAd has run, until Destroy.
		/// </summary>
		public bool Loaded { get; private set; }

		/// <summary>
		/// True once Show has shown the ad; stays true after Destroy.
		/// </summary>
		public bool Shown { get; private set; }

		public bool Destroyed { get; private set; }

		public InterstitialAd(string adUnitId)
		{
			AdUnitId = adUnitId;
			AdHost.Interstitials.Add(this);
		}

		public void LoadAd(AdRequest request)
		{
			if (!Destroyed)
			{
				Loaded = true;
			}
		}

		public bool IsLoaded()
		{
			return Loaded;
		}

		/// <summary>
		/// Shows the ad if it has loaded and is not destroyed, and reports it to AdHost.Shown.
		/// </summary>
		public void Show()
		{
			if (Loaded && !Destroyed)
			{
				Shown = true;
				AdHost.ReportShown("interstitial " + AdUnitId);
			}
		}

		public void Destroy()
		{
			Destroyed = true;
			Loaded = false;
		}
	}
}
