/*
 * Clamps the object's local x to localRangeX, with x as the minimum and y as the maximum, after
 * each drag step reported by TouchMove's DragEventAddEvent. Local y and z are left untouched.
 */
using UnityEngine;

[RequireComponent(typeof(TouchMove))]
public class RangeX : MonoBehaviour
{
    public Vector2 localRangeX;

    // Use this for initialization
    void Start()
    {
        transform.GetComponent<TouchMove>().DragEventAddEvent += Limit;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Limit()
    {
        if (transform.localPosition.x < localRangeX.x)
        {
            transform.localPosition = new Vector3(localRangeX.x, transform.localPosition.y, transform.localPosition.z);
        }
        if (transform.localPosition.x > localRangeX.y)
        {
            transform.localPosition = new Vector3(localRangeX.y, transform.localPosition.y, transform.localPosition.z);
        }
    }

}
