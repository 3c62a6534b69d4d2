/*
 * Shows or hides the shared banner ad at scene start according to ComOn, hides it on demand, and
 * plays a fullscreen video through MyBannerAds unless the "NoCommercial" key is nonzero.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using CodeStage.AntiCheat.ObscuredTypes;

public class CommercialOn : MonoBehaviour {

	public bool ComOn;

	public GameObject MyBannerCom;
	// Use this for initialization
	void Start () 
	{
		if(ComOn)
		{
			if(MyBannerAds.bannerView!=null)
			MyBannerAds.bannerView.Show();
		}

		if(!ComOn)
		{
			if(MyBannerAds.bannerView!=null)
				MyBannerAds.bannerView.Hide();
		}
	}



	public void HideBanner()
	{
		if(MyBannerAds.bannerView!=null)
		MyBannerAds.bannerView.Hide();
	}

	public void ShowFullscreen()
	{

		if(ObscuredPrefs.GetInt("NoCommercial") == 0)
		{
		MyBannerCom.GetComponent<MyBannerAds>().ShowFullScreenVideo();
		}
	}
}
