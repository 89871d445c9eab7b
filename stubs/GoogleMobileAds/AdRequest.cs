// Stands in for the Google Mobile Ads plug-in (the ad network), which can't be had here.
// A request carries nothing: every load succeeds.
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// An ad request, made with new AdRequest.Builder().Build().
	/// </summary>
	public sealed class AdRequest
	{
		private AdRequest()
		{
		}

		public sealed class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
