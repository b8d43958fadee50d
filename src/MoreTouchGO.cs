/*
 * When useTouchCount reaches zero, the next Update calls GameWin once, and isWin stops repeats.
 * The fields and the static Instance are public so level scripts can reach them.
 */
using UnityEngine;
using UnityEngine.UI;
public class MoreTouchGO : MonoBehaviour
{
    public static MoreTouchGO Instance;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isWin == false)
        {
            if (useTouchCount == 0)
            {
                WinMidddle.Instance.GameWin();
                isWin = true;
            }
        }
    }
    public bool isWin;
    public int useTouchCount = 2;
}
