// Stand-in for the ad plug-in: it reaches no network and shows nothing; it only counts the interstitials that the game
// loads and shows.
public static class GoogleMobileAd
{
    public static int interstitialsLoaded, interstitialsShown;

    public static void LoadInterstitialAd()
    {
        interstitialsLoaded++;
    }

    public static void ShowInterstitialAd()
    {
        interstitialsShown++;
    }
}
