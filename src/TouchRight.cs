using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Reports a swipe of one finger on this object: start, each move and end, with the position.
/// </summary>
public class TouchRight : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public delegate void TouchDelegate(Vector2 pos);
    public event TouchDelegate TouchStartAddEvent;
    public event TouchDelegate TouchMoveAddEvent;
    public event TouchDelegate TouchEndAddEvent;
    private int startId = -100;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (startId == -100)
        {
            startId = eventData.pointerId;
            if (TouchStartAddEvent != null)
            {
                TouchStartAddEvent(eventData.position);
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            if (TouchMoveAddEvent != null)
            {
                TouchMoveAddEvent(eventData.position);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            startId = -100;
            if (TouchEndAddEvent != null)
            {
                TouchEndAddEvent(eventData.position);
            }
        }
    }
}
