// Stands in for the Google Mobile Ads plug-in (the ad network), which can't be had here.
// Loading always succeeds; a destroyed banner can't load or show.
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// A banner ad. Every banner created is listed in AdHost.Banners.
	/// </summary>
	public class BannerView
	{
		public string AdUnitId { get; private set; }
		public AdSize Size { get; private set; }
		public AdPosition Position { get; private set; }

		/// <summary>
		/// True once LoadAd has run, until Destroy.
		/// </summary>
		public bool Loaded { get; private set; }

		/// <summary>
		/// True once Show has shown the banner; stays true after Destroy.
		/// </summary>
		public bool Shown { get; private set; }

		public bool Destroyed { get; private set; }

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			AdUnitId = adUnitId;
			Size = size;
			Position = position;
			AdHost.Banners.Add(this);
		}

		public void LoadAd(AdRequest request)
		{
			if (!Destroyed)
			{
				Loaded = true;
			}
		}

		/// <summary>
		/// Shows the banner if it has loaded and is not destroyed, and reports it to AdHost.Shown.
		/// </summary>
		public void Show()
		{
			if (Loaded && !Destroyed)
			{
				Shown = true;
				AdHost.ReportShown("banner " + AdUnitId);
			}
		}

		public void Destroy()
		{
			Destroyed = true;
			Loaded = false;
		}
	}
}
