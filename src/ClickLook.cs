/*
 * Shows a ShowGO target while a single pointer is held on this object, and hides it when that
 * pointer lifts or the drag is interrupted. OnPointerDown records the pointer id and calls
 * TouchStart only when at most one touch is active. OnDrag and OnPointerUp compare later events
 * against that id, and isTouch stops a drag from acting on a press that never started.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ClickLook : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IDragHandler,IPointerExitHandler,IPointerEnterHandler
{
    public ShowGO show;
    public int startId;
    bool isTouch;

    public void OnPointerDown(PointerEventData eventData)
    {
        int touchCount = Input.touchCount;//获取触摸数量
        if (touchCount <= 1)//如果只有一个触摸点 开始拖拽操作
        {
            // A press made while several touches are down is ignored, so startId keeps the id of
            // the last accepted press.
            startId = eventData.pointerId;
            TouchStart();
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        if(!isTouch)
        {
            return;
        }
        int touchCount = Input.touchCount;//获取触摸数量
        if (touchCount <= 1 && eventData.pointerId == startId)//如果只有一个触摸点 开始拖拽操作
        {
            TouchMove();
        }
        else
        {
            // A second touch, or a drag from a different pointer, hides the target even if the
            // first finger is still down.
            TouchEnd();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.pointerId == startId)//拖拽结束
        {
            TouchEnd();
        }
    }

    public void TouchStart()
    {
        Debug.Log("show");
        show.Show();
        isTouch = true;
    }

    public void TouchMove()
    {
    }


    public void TouchEnd()
    {
        Debug.Log("hide");
        show.Hide();
        isTouch = false;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
       
    }

    public void OnPointerExit(PointerEventData eventData)
    {
      
    }

    void Start()
    {

    }

    void Update()
    {
        
    }
}
