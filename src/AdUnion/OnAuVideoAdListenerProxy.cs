using UnityEngine;

namespace AdUnion
{
    /// <summary>
    /// Android calls this proxy through the named Java interface when a rewarded video ends.
    /// </summary>
    public class OnAuVideoAdListenerProxy : AndroidJavaProxy
    {
        public OnAuVideoAdListenerProxy() : base("com.mob4399.adunion.listener.OnAuVideoAdListener")
        {

        }

        public void onVideoAdComplete()
        {
            PlayVideoOver.UseEvent();
        }
    }
}
