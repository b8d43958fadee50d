/*
 * Tracks a shared touch budget. Pressing this object's TouchThis takes one from MoreTouchGO's
 * useTouchCount, and releasing gives it back. A release before the level is won also spawns a
 * LeftTip prefab under the Level-tagged object at this position.
 */
using UnityEngine;

public class OneOfCurrentTouch : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<TouchThis>().DownEvent += TouchDown;
        GetComponent<TouchThis>().UpEvent += TouchUp;
    }

    void TouchDown(Vector2 vec)
    {
        MoreTouchGO.Instance.useTouchCount--;
    }
    void TouchUp(Vector2 vec)
    {
        MoreTouchGO.Instance.useTouchCount++;
        if (!MoreTouchGO.Instance.isWin)
        {
            GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/LeftTip"));
            tip.transform.SetParent(GameObject.FindGameObjectWithTag("Level").transform, false);
            tip.transform.position = transform.position;
        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}
