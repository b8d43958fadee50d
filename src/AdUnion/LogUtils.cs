/*
 * Writes text to the Android system log at info level, under a fixed tag, through a JNI call to
 * android.util.Log.
 */
using UnityEngine;

namespace AdUnion
{
    public class LogUtils
    {
        private const string TAG = "ad_unity";

        public static void print(string text)
        {
            using (AndroidJavaClass logCls = new AndroidJavaClass("android.util.Log"))
            {
                logCls.CallStatic<int>("i", TAG, text);
            }
        }
    }
}
