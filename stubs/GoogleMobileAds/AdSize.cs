// Stands in for the Google Mobile Ads plug-in (the ad network), which can't be had here.
// Only the standard banner size is provided.
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The size of a banner ad, in density-independent pixels.
	/// </summary>
	public sealed class AdSize
	{
		/// <summary>
		/// The standard 320x50 banner.
		/// </summary>
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		private AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}
}
