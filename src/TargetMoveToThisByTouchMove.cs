/*
 * Keeps target at a fixed offset from this object while it is dragged, using the offset measured
 * at Start.
 */
using UnityEngine;
[RequireComponent(typeof(TouchMove))]
public class TargetMoveToThisByTouchMove : MonoBehaviour
{
    public Transform target;
    private Vector3 offect;
    private void Start()
    {
        if (target != null)
        {
            // If target is unset at this point, the offset stays zero.
            offect = target.position - transform.position;
        }
       GetComponent<TouchMove>().DragEventAddEvent += DragAdd;
    }
    private void DragAdd()
    {
        if (target != null)
        {
            Debug.Log("123"+transform.position);
            target.position = transform.position + offect;
        }

    }

}
