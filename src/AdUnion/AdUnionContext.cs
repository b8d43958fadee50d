/*
 * Lazily creates one AdUnionContext, which looks up Unity's current Android activity on first need
 * and keeps it; RunOnUIThread wraps a C# Action in an AndroidJavaRunnable and posts it to that
 * activity's runOnUiThread, so it runs on Android's UI thread.
 */
using System;
using UnityEngine;

namespace AdUnion
{
    /// <summary>
    /// Plain singleton that holds the Android activity and runs code on its UI thread.
    /// </summary>
    public class AdUnionContext
    {
        private static AdUnionContext _instance = null;

        private AndroidJavaObject activity;

        public static AdUnionContext GetInstance()
        {
            if (_instance == null)
            {
                _instance = new AdUnionContext();
            }
            return _instance;
        }

        public AndroidJavaObject GetActivity()
        {
            if (activity == null)
            {
                AndroidJavaClass playerCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                activity = playerCls.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return activity;
        }

        public void RunOnUIThread(Action action)
        {
            // GetActivity is called here, so the activity lookup also happens on a first run.
            GetActivity().Call("runOnUiThread", new AndroidJavaRunnable(action.Invoke));
        }
    }
}
