// Stand-in for the MoPub ad service's plug-in (an ad service, not rebuilt): each call prints a
// line and no ad is shown.
using UnityEngine;

public class MoPubAds
{
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static string _interstitialOnSelectionId = "interstitialOnSelection";

	public static void loadAd (string adUnitId) { Debug.Log("MoPubAds.loadAd " + adUnitId); }
	public static void showAd (string adUnitId) { Debug.Log("MoPubAds.showAd " + adUnitId); }
	public static void showBanner () { Debug.Log("MoPubAds.showBanner"); }
	public static void hideBanner () { Debug.Log("MoPubAds.hideBanner"); }
}
