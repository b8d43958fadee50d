using UnityEngine;
using UnityEngine.UI;

public class LockClickWin : MonoBehaviour
{
    /// <summary>
    /// Starts locked; taps are ignored until something sets this false.
    /// </summary>
    public bool isLock = true;

    private void Start()
    {
        this.GetComponent<ClickThis>().TouchEvent += new ClickThis.TouchDelegate(ClickWIn);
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
