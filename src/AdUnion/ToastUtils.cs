/*
 * Shows a short Android toast with the given text. The Toast is built and shown inside a callback
 * passed to AdUnionContext's RunOnUIThread, with its activity as the context.
 */
using UnityEngine;

namespace AdUnion
{
    public class ToastUtils
    {
        public static void showToast(string text)
        {
            AdUnionContext.GetInstance().RunOnUIThread(() =>
            {
                AndroidJavaClass toastCls = new AndroidJavaClass("android.widget.Toast");
                AndroidJavaObject toast = toastCls.CallStatic<AndroidJavaObject>("makeText", AdUnionContext.GetInstance().GetActivity(), text, toastCls.GetStatic<int>("LENGTH_SHORT"));
                toast.Call("show");
            });
        }
    }
}
