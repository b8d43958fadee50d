using UnityEngine;
/// <summary>
/// Holds the object at or below its starting world height, as StartUpLine does, and fires UpEvent
/// each time it clamps.
/// </summary>
public class UpLimitLine : MonoBehaviour
{
    public delegate void UpDelegate();
    public event UpDelegate UpEvent;
    private float startPosY;

    void Start()
    {
        startPosY = transform.position.y;
    }

    void Update()
    {
        if (transform.position.y > startPosY)
        {
            transform.position = new Vector3(transform.position.x, startPosY, transform.position.z);
            if (UpEvent != null)
            {
                UpEvent();
            }
        }
    }
}
