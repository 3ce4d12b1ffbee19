using UnityEngine;
using GoogleMobileAds.Api;

public class AD : MonoBehaviour {

	public string interstitial_id = "YOUR_INTERSTITIAL_ID";
	InterstitialAd interstitial;

	public void RequestInterstitial(){
		interstitial = new InterstitialAd (interstitial_id);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowInterstitial(){
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}
