// Stand-in for the ad service, not the service: there is no ad network here; it prints that an
// interstitial would show.
using System;

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	public void StartInterstitialAd()
	{
		Console.WriteLine("ad: an interstitial would show");
	}
}
