// A stand-in for the ad service, not the service: each frame it reads the signal flags and prints
// what the ad service would do. Its Update runs just before StanderdSignalScript's, which clears them.
using UnityEngine;

public class AdService : MonoBehaviour {
	public StanderdSignalScript signal;

	void Update () {
		if (signal.RequestBannerSW)
			print ("ad: banner requested");
		if (signal.ShowBannerSW)
			print ("ad: banner shown");
		if (signal.HideBannerSW)
			print ("ad: banner hidden");
		if (signal.DestroyBannerSW)
			print ("ad: banner destroyed");
		if (signal.RequestInterstitialSW)
			print ("ad: interstitial requested");
		if (signal.ShowInterstitialSW)
			print ("ad: interstitial shown");
		if (signal.DestroyInterstitialSW)
			print ("ad: interstitial destroyed");
	}
}
