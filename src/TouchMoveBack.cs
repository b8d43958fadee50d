using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Drags this object with one finger; on release it goes back to where it was pressed, unless it
/// is dropped on target.
/// </summary>
public class TouchMoveBack : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public delegate void UpDelegate(Transform tf);
    public event UpDelegate UpEvent;
    public delegate void DragDelegate();
    public event DragDelegate DragAddEvent;
    public RectTransform target;
    /// <summary>
    /// Set once dropped on target; no drag starts while it is true.
    /// </summary>
    public bool isEnd;
    private int startId = -100;
    private Vector3 offset;
    private Vector3 startPos;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (startId == -100 && !isEnd)
        {
            startId = eventData.pointerId;
            startPos = transform.position;
            offset = transform.position - (Vector3)eventData.position;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            transform.position = new Vector3(eventData.position.x + offset.x, eventData.position.y + offset.y, transform.position.z);
            if (DragAddEvent != null)
            {
                DragAddEvent();
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            startId = -100;
            // The canvas is an overlay, so the world position is the screen point.
            if (target != null && RectTransformUtility.RectangleContainsScreenPoint(target, transform.position))
            {
                isEnd = true;
                if (UpEvent != null)
                {
                    UpEvent(target);
                }
            }
            else
            {
                transform.position = startPos;
            }
        }
    }

    private void OnDisable()
    {
        // A drag cut short goes back to its start, as a release off the target would.
        if (startId != -100)
        {
            startId = -100;
            transform.position = startPos;
        }
    }
}
