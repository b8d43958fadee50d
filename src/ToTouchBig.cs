using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Two-finger pinch on this object: spreading enlarges it up to maxScale and fires BigEvent at
/// bigScale; pinching back below bigScale fires SmallEvent; a touch without a second finger fires
/// OtherEvent.
/// </summary>
public class ToTouchBig : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public delegate void BigDelegate();
    public event BigDelegate BigEvent;
    public delegate void SmallDelegate();
    public event SmallDelegate SmallEvent;
    public delegate void OtherDelegate();
    public event OtherDelegate OtherEvent;
    /// <summary>
    /// Both are multiples of the scale the object had when the second finger joined.
    /// </summary>
    public float maxScale = 2;
    public float bigScale = 1.5f;
    public bool isBig;
    /// <summary>
    /// Positions of the fingers pressed on this object, by pointer id; at most two are kept.
    /// </summary>
    private Dictionary<int, Vector2> touches = new Dictionary<int, Vector2>();
    private float startDistance;
    private Vector3 startScale;
    /// <summary>
    /// True once a second finger joined during the current touch.
    /// </summary>
    private bool isPinch;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (touches.Count >= 2)
        {
            return;
        }
        touches[eventData.pointerId] = eventData.position;
        if (touches.Count == 2)
        {
            isPinch = true;
            startDistance = Distance();
            startScale = transform.localScale;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!touches.ContainsKey(eventData.pointerId))
        {
            return;
        }
        touches[eventData.pointerId] = eventData.position;
        // Two fingers pressed on the same point give no distance to measure against.
        if (touches.Count < 2 || startDistance <= 0)
        {
            return;
        }
        float rate = Distance() / startDistance;
        transform.localScale = startScale * Mathf.Clamp(rate, 1, maxScale);
        if (rate >= bigScale && !isBig)
        {
            isBig = true;
            if (BigEvent != null)
            {
                BigEvent();
            }
        }
        else if (rate < bigScale && isBig)
        {
            isBig = false;
            if (SmallEvent != null)
            {
                SmallEvent();
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!touches.Remove(eventData.pointerId))
        {
            return;
        }
        if (touches.Count == 0)
        {
            if (!isPinch && OtherEvent != null)
            {
                OtherEvent();
            }
            isPinch = false;
        }
    }

    private float Distance()
    {
        List<Vector2> points = new List<Vector2>(touches.Values);
        return Vector2.Distance(points[0], points[1]);
    }
}
