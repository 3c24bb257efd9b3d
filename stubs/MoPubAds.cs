// Stand-in for the MoPub ad service (ads can't be had here): the ad unit ids and the calls the
// scripts make. Each call writes a line to the log; no ad is loaded or shown.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds {
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitialOnStart";
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static string _interstitialOnPause = "interstitialOnPause";
	public static string _interstitialOnPauseReturn = "interstitialOnPauseReturn";
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static string _interstitialOnExit = "interstitialOnExit";
	public static string _locGamePauseRestart = "locGamePauseRestart";

	public static void loadAd (string adUnitId) { Debug.Log ("MoPubAds.loadAd(" + adUnitId + ")"); }
	public static void showAd (string adUnitId) { Debug.Log ("MoPubAds.showAd(" + adUnitId + ")"); }
	public static void initBanner (string adUnitId, MoPubAdPosition position) { Debug.Log ("MoPubAds.initBanner(" + adUnitId + ", " + position + ")"); }
	public static void showBanner () { Debug.Log ("MoPubAds.showBanner()"); }
	public static void hideBanner () { Debug.Log ("MoPubAds.hideBanner()"); }
}
