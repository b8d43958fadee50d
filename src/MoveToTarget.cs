using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class MoveToTarget : MonoBehaviour
{
    public Transform target;
    Vector3 offect;
    // Use this for initialization
    void Start()
    {
        if (target != null)
        {
            // The offset is captured once at Start. A target set later follows with a zero offset.
            offect = transform.position - target.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            transform.position = target.position + offect;
        }
    }
}
