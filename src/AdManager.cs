using UnityEngine;
using AdUnion;

/// <summary>
/// Starts the ad SDK once and shows its splash and rewarded video ads.
/// </summary>
public class AdManager : MonoSingleton<AdManager>
{
    private const string APP_ID = "YOUR_APP_ID";
    private const string VIDEO_ID = "YOUR_VIDEO_AD_ID";

    /// <summary>
    /// Set by OnAuInitListenerProxy when the SDK reports its startup.
    /// </summary>
    public bool isInit;

    private AndroidJavaObject activity;

    void Awake()
    {
        activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        new AndroidJavaClass("com.mob4399.adunion.AdUnionSDK").CallStatic("init", activity, APP_ID, new OnAuInitListenerProxy());
    }

    public void LoadSplash(string splashId)
    {
        if (!isInit)
        {
            return;
        }
        new AndroidJavaObject("com.mob4399.adunion.AdUnionSplash").Call("loadSplashAd", activity, splashId);
    }

    /// <summary>
    /// Plays a rewarded video; its end calls PlayVideoOver.UseEvent().
    /// </summary>
    public void PlayVideo()
    {
        if (!isInit)
        {
            return;
        }
        new AndroidJavaObject("com.mob4399.adunion.AdUnionVideo", activity, VIDEO_ID, new OnAuVideoAdListenerProxy()).Call("show");
    }
}
