/*
 * While a UI pointer is held on this element, Update moves the target's Rigidbody2D along dir at
 * Speed units per second. Releasing the same pointer that began the press stops it, and enter and
 * exit events are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MoveTarget : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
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
        // A second finger lifting does not end the press, because only the pointer that began it
        // is matched.
        if (isTouch && eventData.pointerId == startId)
        {
            TouchEnd();
        }
    }

    public void TouchStart()
    {

    }
    public void TouchEnd()
    {
        isTouch = false;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isTouch)
        {
            target.GetComponent<Rigidbody2D>().MovePosition(target.position + dir * Time.deltaTime*Speed);
        }
    }
}
