/*
 * Clamps this UI element's local x between limitLeft and limitRight after every drag step from
 * TouchMove. It raises LeftEvent or RightEvent when a step has to be pulled back to that edge.
 */
using UnityEngine;
[RequireComponent(typeof(TouchMove))]
public class TouchMoveLimitX : MonoBehaviour
{
    public float limitLeft;
    public float limitRight;

    public delegate void LeftDelegate();
    public event LeftDelegate LeftEvent;
    public delegate void RightDelegate();
    public event RightDelegate RightEvent;
    //getcomponent刚进来要拖动图片
    void Start()
    {
        GetComponent<TouchMove>().DragEventAddEvent += DragEventAdd;
    }
    private void DragEventAdd()
    {
        Debug.Log("Add");
        // With limitLeft -100, a drag to x -130 is reset to -100 and LeftEvent fires, while y and
        // z are kept. The events fire on every step that crosses a limit, not just the first.
        if(GetComponent<RectTransform>().localPosition.x < limitLeft)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(limitLeft, GetComponent<RectTransform>().localPosition.y, GetComponent<RectTransform>().localPosition.z);
            if (LeftEvent != null)
            {
                LeftEvent();
            }

        }
        else if (GetComponent<RectTransform>().localPosition.x > limitRight)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(limitRight, GetComponent<RectTransform>().localPosition.y, GetComponent<RectTransform>().localPosition.z);
            if (RightEvent != null)
            {
                RightEvent();
            }
        }
    }
   
    void Update()
    {
        
    }
}
