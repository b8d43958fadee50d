/*
 * On click, shows a JudgeTip prefab centred in the button's parent with a confirm message.
 * Confirming calls OnQuitAPP on the current Android activity, which Start obtains through
 * UnityPlayer.
 */
using UnityEngine;
using UnityEngine.UI;
public class QuitButton : MonoBehaviour
{
    AndroidJavaClass jc;

    AndroidJavaObject jo;
    // Use this for initialization
    void Start()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        transform.GetComponent<Button>().onClick.AddListener(QuitTip);
    }

    void QuitTip()
    {
        GameObject t = Instantiate(Resources.Load<GameObject>("Tips/JudgeTip"));
        t.transform.SetParent(transform.parent, false);
        t.transform.localPosition = Vector3.zero;
        t.GetComponent<JudgeTip>().TipEvent += Quit;
        t.GetComponent<JudgeTip>().SetText("是否退出游戏");
    }

    void Quit()
    {
        jo.Call("OnQuitAPP");
    }
}
