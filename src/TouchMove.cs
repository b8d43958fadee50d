using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Drags this object with one finger, keeping the offset at which it was grabbed.
/// </summary>
public class TouchMove : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public delegate void StartDelegate();
    public event StartDelegate StartEventAddEvent;
    public delegate void DragDelegate();
    public event DragDelegate DragEventAddEvent;
    public delegate void EndDelegate();
    public event EndDelegate EndAddEvent;
    /// <summary>
    /// True while the tracked finger holds this object.
    /// </summary>
    public bool isTouch;
    private int startId = -100;
    private Vector3 offset;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (startId == -100)
        {
            startId = eventData.pointerId;
            offset = transform.position - (Vector3)eventData.position;
            isTouch = true;
            if (StartEventAddEvent != null)
            {
                StartEventAddEvent();
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            transform.position = new Vector3(eventData.position.x + offset.x, eventData.position.y + offset.y, transform.position.z);
            if (DragEventAddEvent != null)
            {
                DragEventAddEvent();
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            startId = -100;
            isTouch = false;
            if (EndAddEvent != null)
            {
                EndAddEvent();
            }
        }
    }

    private void OnDisable()
    {
        // A drag cut short by enabled = false would otherwise stay held.
        startId = -100;
        isTouch = false;
    }
}
