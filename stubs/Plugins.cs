// Stand-in for the Android ads and analytics plug-in (SA_Singleton, AndroidAdMobController,
// GoogleMobileAdBanner, AndroidGoogleAnalytics) and the clue button's ad hook: a plain stand-in
// that prints what it was asked; no ad is shown and nothing is sent.
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    private static T single;

    public static T instance
    {
        get { return single == null ? single = new T() : single; }
    }
}

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
    public void Show()
    {
        PlayerLoop.Output("ads: banner Show");
    }

    public void Refresh()
    {
        PlayerLoop.Output("ads: banner Refresh");
    }
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    public void Init(string bannerUnitId)
    {
        PlayerLoop.Output("ads: Init " + bannerUnitId);
    }

    public void SetInterstisialsUnitID(string unitId)
    {
        PlayerLoop.Output("ads: SetInterstisialsUnitID " + unitId);
    }

    public void AddKeyword(string keyword)
    {
        PlayerLoop.Output("ads: AddKeyword " + keyword);
    }

    public void TagForChildDirectedTreatment(bool value)
    {
        PlayerLoop.Output("ads: TagForChildDirectedTreatment " + value);
    }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        PlayerLoop.Output("ads: CreateAdBanner " + anchor + " " + size);
        return new GoogleMobileAdBanner();
    }

    public void LoadInterstitialAd()
    {
        PlayerLoop.Output("ads: LoadInterstitialAd");
    }

    /// <summary>No ad is shown, so it closes at once: the main camera gets adClosed.</summary>
    public void ShowInterstitialAd()
    {
        PlayerLoop.Output("ads: ShowInterstitialAd");
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        if (camera != null)
        {
            camera.SendMessage("adClosed", null, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
    public void StartTracking()
    {
        PlayerLoop.Output("analytics: StartTracking");
    }

    public void SendView(string view)
    {
        PlayerLoop.Output("analytics: SendView " + view);
    }

    public void SendEvent(string category, string action, string label)
    {
        PlayerLoop.Output("analytics: SendEvent " + category + ", " + action + ", " + label);
    }

    public void EnableAdvertisingIdCollection(bool value)
    {
        PlayerLoop.Output("analytics: EnableAdvertisingIdCollection " + value);
    }
}

/// <summary>The clue button's ad hook: each clue asks for an interstitial.</summary>
public class ClueAdHook : MonoBehaviour
{
    public void clueBtnEventAdSupported()
    {
        SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
    }
}
