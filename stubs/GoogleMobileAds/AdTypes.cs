// Stand-in for the ad network's request and native ad types, named by IAdLoaderClient and CustomNativeEventArgs; they carry nothing.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class CustomNativeTemplateAd
	{
	}
}
