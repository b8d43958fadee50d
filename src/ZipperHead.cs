/*
 * Constrains this dragged UI handle to a horizontal range after every drag step reported by
 * TouchMove. It drags moveTarget along at its starting offset and holds target at its starting
 * position.
 */
using UnityEngine;

public class ZipperHead : MonoBehaviour
{
    public float limitLeft;
    public float limitRight;
    public Transform target;
    private Vector3 startPos;
    public Transform moveTarget;
    private Vector3 offect;
    void Start()
    {
        startPos = target.position;
        offect = moveTarget.position - transform.position;
        GetComponent<TouchMove>().DragEventAddEvent += DragAdd;
    }
    private void DragAdd()
    {
        // With limitLeft -200, a drag to x -250 is set back to -200 before moveTarget follows, so
        // moveTarget also stays within the range.
        if(GetComponent<RectTransform>().localPosition.x < limitLeft)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(limitLeft, GetComponent<RectTransform>().localPosition.y, GetComponent<RectTransform>().localPosition.z);
        }
        else if (GetComponent<RectTransform>().localPosition.x > limitRight)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(limitRight, GetComponent<RectTransform>().localPosition.y, GetComponent<RectTransform>().localPosition.z);
        }
        moveTarget.position = transform.position + offect;
        target.position = startPos;
    }

}
