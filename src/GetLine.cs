/*
 * Drag-a-line puzzle piece. The first pointer pressed on the object is tracked by its id, and
 * dragging stretches a "RedLine" MyLine from the press point to the pointer. Releasing over the
 * object named "GetLineEnd" wins through WinMidddle; releasing anywhere else only removes the
 * line.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class GetLine : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IDragHandler
{
    /// <summary>
    /// -100 means no pointer is tracked, and touches from any other pointer id are ignored until
    /// the tracked one is released.
    /// </summary>
    private int startId = -100;
    private GameObject line;
    private bool isEnd;
    private Vector3 startPos;

    public void OnDrag(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            OnTouchDrag(eventData.position);
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (startId == -100)
        {
            startId = eventData.pointerId;
            OnTouchDown(eventData.position);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (isEnd) return;
        if (startId == eventData.pointerId)
        {
            startId = -100;
            Debug.Log(eventData.pointerEnter);
            // A win only requires releasing over an object named exactly "GetLineEnd"; a release
            // over nothing counts as a miss.
            if (eventData.pointerEnter && eventData.pointerEnter.name == "GetLineEnd")
            {
                isEnd = true;
                WinMidddle.Instance.GameWin();
                return;
            }
            OnTouchUp(eventData.position);
        }
    }
    private void OnTouchDown(Vector3 pos)
    {
        startPos = pos;
        Debug.Log(pos);
    }
    private void OnTouchDrag(Vector3 pos)
    {
        Vector3 screenPos = Camera.main.ScreenToWorldPoint(pos);
        Debug.Log(pos);
        if (line == null)
        {
            // The line is parented to the "Level"-tagged object, so rebuilding the level destroys
            // it as well. DrawLine receives the raw pointer positions.
            line = Instantiate(Resources.Load<GameObject>("RedLine"));
            line.transform.SetParent(GameObject.FindGameObjectWithTag("Level").transform, false);
            line.GetComponent<MyLine>().DrawLine(startPos, pos,5);
        }
        else
        {
            line.GetComponent<MyLine>().DrawLine(startPos, pos,5);
        }
    }
    /// <summary>
    /// A miss destroys the line, so the next press starts a new one from a new start point.
    /// </summary>
    private void OnTouchUp(Vector3 pos)
    {
        bool isWin = true;
        if(line == null)
        {
            return;
        }
        if (isWin)
        {
            Destroy(line);
        }
        else
        {

        }

    }
}
