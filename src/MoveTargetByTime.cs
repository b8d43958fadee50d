using UnityEngine;
/// <summary>
/// Moves the object to a target at a given speed, in units a second, then stops.
/// </summary>
public class MoveTargetByTime : MonoBehaviour
{
    private bool isMove;
    private float speed;
    private Vector3 target;

    public void SetMove(float speed, Vector3 target)
    {
        this.speed = speed;
        this.target = target;
        isMove = true;
    }

    void Update()
    {
        if (!isMove)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            isMove = false;
        }
    }
}
