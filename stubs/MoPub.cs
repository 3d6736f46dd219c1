// Stand-in for the MoPub ads plug-in. Ads are not rebuilt: each call only logs what the ad
// service would load or show.
using UnityEngine;

public class MoPubAds : MonoBehaviour
{
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";

	public static void loadAd(string adUnitId) => Debug.Log("ad: load " + adUnitId);
	public static void showAd(string adUnitId) => Debug.Log("ad: show " + adUnitId);
	public static void showBanner() => Debug.Log("ad: show banner");
	public static void hideBanner() => Debug.Log("ad: hide banner");
}
