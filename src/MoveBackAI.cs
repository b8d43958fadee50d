/*
 * Patrols an object left and right between two local x limits while its TouchMove component
 * reports no touch, turning at each limit. Without a TouchMove the object never moves.
 */
using UnityEngine;

public class MoveBackAI : MonoBehaviour
{
    public float moveSpeed = 50f;
    public Vector2 moveRangeX = new Vector2(-300, 300);
    int dir = 1;

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (transform.GetComponent<TouchMove>() && !transform.GetComponent<TouchMove>().isTouch)
        {
            transform.position += Vector3.right * dir * moveSpeed * Time.deltaTime;
            if (transform.localPosition.x < moveRangeX.x)
            {
                dir = 1;
            }
            if (transform.localPosition.x > moveRangeX.y)
            {
                dir = -1;
            }
            // The x scale takes the sign of -dir, so moving right (dir 1) gives a negative x
            // scale.
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * -dir, transform.localScale.y, transform.localScale.z);
        }
    }
}
