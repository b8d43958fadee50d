using UnityEngine;
/// <summary>
/// RotateThis turns the object about z at speed degrees a second for time seconds.
/// </summary>
public class touchRotate : MonoBehaviour
{
    private float speed;
    private float timeLeft;

    public void RotateThis(float speed, float time)
    {
        this.speed = speed;
        timeLeft = time;
    }

    void Update()
    {
        if (timeLeft > 0)
        {
            // The last step is cut short so the total turn is speed * time.
            float step = Mathf.Min(Time.deltaTime, timeLeft);
            transform.Rotate(0, 0, speed * step);
            timeLeft -= step;
        }
    }
}
