/*
 * Tip popup whose text callers set and which can destroy itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTip : MonoBehaviour
{
    public Text tipText;

    public void SetTextString(string str)
    {
        tipText.text = str;
    }

    public void DestroyThis()
    {
        Destroy(gameObject);
    }
}
