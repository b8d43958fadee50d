/*
 * Implements the Java OnAuInitListener interface, so the SDK's init callbacks set
 * AdManager.Instance.isInit to true on success and to false on failure.
 */
using UnityEngine;

namespace AdUnion
{
    public class OnAuInitListenerProxy : AndroidJavaProxy
    {
        public OnAuInitListenerProxy() : base("com.mob4399.adunion.listener.OnAuInitListener")
        {

        }
        public void onSucceed()
        {
            AdManager.Instance.isInit = true;
        }

        public void onFailed(string msg)
        {
            AdManager.Instance.isInit = false;
        }
    }
}
