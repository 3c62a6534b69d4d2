/*
 * Requests one bottom banner ad for the run unless the NoCommercial pref is nonzero, and shows a
 * Unity Ads video when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using CodeStage.AntiCheat.ObscuredTypes;

public class MyBannerAds : MonoBehaviour {

	/// <summary>
	/// Static, so it stays set across instances: a later copy of the script, such as one after a
	/// scene reload, loads no second banner.
	/// </summary>
	public static BannerView bannerView;
	public string AdUnitId;

	void Awake () {
		if (ObscuredPrefs.GetInt ("NoCommercial") == 0 && bannerView == null) {
			bannerView = new BannerView (AdUnitId, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd (new AdRequest.Builder ().Build ());
		}
	}

	public void ShowFullScreenVideo () {
		Advertisement.Initialize ("YOUR_GAME_ID", false);
		if (Advertisement.isReady ()) {
			Advertisement.Show ();
		}
	}
}
