/*
 * When the ClickThis on the same object reports a touch and isLock is false, calls
 * WinMidddle.Instance.GameWin, ignoring the touch position.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockClickWin : MonoBehaviour
{
    public bool isLock = true;

    private void Start()
    {
        GetComponent<ClickThis>().TouchEvent += ClickWIn;
    }

    private void ClickWIn(Vector2 vec)
    {
        if (!isLock)
        {
            WinMidddle.Instance.GameWin();
        }
    }
    void Update()
    {
    }
}
