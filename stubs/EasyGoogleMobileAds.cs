// Stand-in for the EasyGoogleMobileAds ad service, which is not rebuilt: asking for an interstitial
// only writes that it was asked for.
using System;

public static class EasyGoogleMobileAds
{
    public static InterstitialManager GetInterstitialManager() => new InterstitialManager();

    public class InterstitialManager
    {
        public void ShowInterstitial() => Console.WriteLine("EasyGoogleMobileAds: interstitial ad asked for (stand-in)");
    }
}
