// Stand-ins for the Java classes of the phone that the game reaches through AndroidJavaClass:
// android.util.Log, android.widget.Toast and com.unity3d.player.UnityPlayer with its activity.
// They print what the phone would show.
using UnityEngine;

namespace Java
{
    [JavaClass("android.util.Log")]
    public static class Log
    {
        public static int i(string tag, string msg)
        {
            Engine.Log("I/" + tag + ": " + msg);
            return 0;
        }
    }

    [JavaClass("android.widget.Toast")]
    public class Toast
    {
        public static int LENGTH_SHORT = 0;
        public static int LENGTH_LONG = 1;
        private readonly string text;

        private Toast(string text) { this.text = text; }

        public static Toast makeText(object context, string text, int duration) => new Toast(text);
        public void show() => Engine.Log("Toast: " + text);
    }

    [JavaClass("com.unity3d.player.UnityPlayer")]
    public static class UnityPlayer
    {
        public static Activity currentActivity = new Activity();
    }

    /// <summary>The game's activity, with the methods the game calls on it.</summary>
    public class Activity
    {
        public void runOnUiThread(AndroidJavaRunnable runnable) => runnable();
        public void OnQuitAPP() => Application.Quit();
        public void OpenGameGroup() => Engine.Log("Activity: the player group page opens");
    }
}
