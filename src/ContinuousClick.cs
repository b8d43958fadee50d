/*
 * Counts rapid clicks and raises EndEvent once useClickCount clicks land with no gap of
 * clearInterval seconds or more between them. Update measures real time itself, so Time.timeScale
 * does not affect it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ContinuousClick : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    private int clickCount;
    private float clearTimer;
    public float clearInterval = 0.3f;
    public int useClickCount = 4;
    float lastTime;
    public delegate void EndDelege();
    public event EndDelege EndEvent;
    public void OnPointerClick(PointerEventData eventData)
    {
        clickCount++;
        Debug.Log("可以了" + clickCount);
        if (clickCount >= useClickCount)
        {
            // EndEvent fires on every click at or past the threshold, not just once, so listeners
            // must guard against repeats.
            if (EndEvent != null)
            {
                EndEvent();
            }
        }
        // Each click restarts the gap timer; with 0.3 s, four clicks 0.2 s apart reach a count of
        // 4.
        clearTimer = 0f;
    }
	void Update ()
    {
        clearTimer += Time.realtimeSinceStartup - lastTime;
        if(clearTimer >= clearInterval)
        {
            clickCount = 0;
        }
        lastTime = Time.realtimeSinceStartup;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
       
    }

    public void OnPointerUp(PointerEventData eventData)
    {
       
    }
}
