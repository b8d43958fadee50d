/*
 * Tracks one pointer at a time over this UI object and raises a start and an end event for it.
 * startId holds -100 while no pointer is tracked, so a second finger pressing is ignored until the
 * first one lifts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class TouchChild : MonoBehaviour,IPointerDownHandler, IDragHandler,IPointerUpHandler
{
    public delegate void TouchStartDelegate(Transform tf);
    public event TouchStartDelegate TouchStartEvent;
    public delegate void TouchEndDelegate(Transform tf);
    public event TouchEndDelegate TouchEndEvent;
    /// <summary>
    /// Marker meaning no pointer is being tracked.
    /// </summary>
    private int startId = -100;


    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (startId == -100)
        {
            startId = eventData.pointerId;
            if (TouchStartEvent != null)
            {
                TouchStartEvent(eventData.pointerEnter.transform);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Lifts from untracked pointers are ignored, which keeps each start event paired with one
        // end event.
        if (startId == eventData.pointerId)
        {
            startId = -100;
            if (TouchEndEvent != null)
            {
                // A lift where nothing is under the pointer reports null.
                TouchEndEvent(eventData.pointerEnter ? eventData.pointerEnter.transform : null);
            }
        }
    }
}
