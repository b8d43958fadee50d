// Stand-in for the ad SDK's Java classes that AdManager calls. No network: init succeeds, a splash
// ad shows, a rewarded video plays to its end; each answers through the listener proxy, as the
// phone would.
using UnityEngine;

namespace Java
{
    [JavaClass("com.mob4399.adunion.AdUnionSDK")]
    public static class AdUnionSDK
    {
        public static void init(object activity, string appId, AndroidJavaProxy listener)
        {
            Engine.Log("Ad SDK: init " + appId);
            listener.Invoke("onSucceed", new object[0]);
        }
    }

    [JavaClass("com.mob4399.adunion.AdUnionSplash")]
    public class AdUnionSplash
    {
        public void loadSplashAd(object activity, string splashId) => Engine.Log("Ad SDK: splash ad " + splashId + " shows");
    }

    [JavaClass("com.mob4399.adunion.AdUnionVideo")]
    public class AdUnionVideo
    {
        private readonly string videoId;
        private readonly AndroidJavaProxy listener;

        public AdUnionVideo(object activity, string videoId, AndroidJavaProxy listener)
        {
            this.videoId = videoId;
            this.listener = listener;
        }

        public void show()
        {
            Engine.Log("Ad SDK: rewarded video " + videoId + " plays to its end");
            listener.Invoke("onVideoAdComplete", new object[0]);
        }
    }
}
