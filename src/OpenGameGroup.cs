/*
 * Wires a UI Button to call OpenGameGroup on the current Unity Android activity, which is fetched
 * once in Start from UnityPlayer.currentActivity; clicks do nothing if it is null.
 */
using UnityEngine;
using UnityEngine.UI;
    public class OpenGameGroup : MonoBehaviour
    {
        private AndroidJavaClass jc;
        private AndroidJavaObject jo;
        private void Start()
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            GetComponent<Button>().onClick.AddListener(Click);
        }

        private void Click()
        {
            if (jo != null)
            {
                jo.Call("OpenGameGroup");
            }
        }
    }
