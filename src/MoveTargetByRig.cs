/*
 * Press and hold that drives the target's Rigidbody2D by velocity rather than by position. A press
 * adds Speed along dir once. Releasing with the same pointer zeroes the horizontal velocity and
 * keeps the vertical, so gravity or a jump carries on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MoveTargetByRig : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    bool isTouch;
    public Vector3 dir = Vector3.right;
    public float Speed;
    public RectTransform target;
    public int startId = -100;
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!isTouch)
        {
            isTouch = true;
            startId = eventData.pointerId;
            TouchStart();
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (isTouch && eventData.pointerId == startId)
        {
            TouchEnd();
        }
    }

    public void TouchStart()
    {
        if (target.GetComponent<Rigidbody2D>())
        {
            // Adding instead of assigning keeps existing motion: with dir right and Speed 100, a
            // body at (20, -5) becomes (120, -5).
            target.GetComponent<Rigidbody2D>().velocity += Speed * (Vector2)dir;
        }
    }

    public void TouchEnd()
    {
        if (target.GetComponent<Rigidbody2D>())
        {
            target.GetComponent<Rigidbody2D>().velocity = new Vector2(0, target.GetComponent<Rigidbody2D>().velocity.y);
        }
        isTouch = false;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
}
