// Stand-in for the Adunion4Unity ad service: each call only logs the ad or page it would show.
using UnityEngine;

public class Adunion4Unity
{
    private static Adunion4Unity instance = new Adunion4Unity();

    public static Adunion4Unity Instance
    {
        get { return instance; }
    }

    public void showInterstitialAd(string place)
    {
        Debug.Log("ad: interstitial " + place);
    }

    public void showBannerAd(int position)
    {
        Debug.Log("ad: banner " + position);
    }

    public void closeBannerAd()
    {
        Debug.Log("ad: banner closed");
    }

    public void linkTo(string page)
    {
        Debug.Log("ad: link to " + page);
    }
}
