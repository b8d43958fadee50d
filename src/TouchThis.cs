using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Reports press, move and release of one finger that pressed this object itself.
/// </summary>
public class TouchThis : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public delegate void TouchDelegate(Vector2 pos);
    public event TouchDelegate DownEvent;
    public event TouchDelegate MoveEvent;
    public event TouchDelegate UpEvent;
    /// <summary>
    /// -100 marks "no pointer held"; only the first pointer down is tracked until it lifts.
    /// </summary>
    private int startId = -100;

    public void OnPointerDown(PointerEventData eventData)
    {
        // A press on a child bubbles up here too; only presses on this object itself count.
        if (startId == -100 && eventData.pointerEnter == gameObject)
        {
            startId = eventData.pointerId;
            if (DownEvent != null)
            {
                DownEvent(eventData.position);
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            if (MoveEvent != null)
            {
                MoveEvent(eventData.position);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            startId = -100;
            if (UpEvent != null)
            {
                UpEvent(eventData.position);
            }
        }
    }
}
