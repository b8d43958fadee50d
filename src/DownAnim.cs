/*
 * Moves the object down at speed units per second for a set time after SetDown is called.
 */
using UnityEngine;

public class DownAnim : MonoBehaviour
{

    private float time;
    private float speed;
    private bool isDown;
    void Update()
    {
        if(isDown)
        {
            // The last frame moves only the time that remains, so the total distance is time ×
            // speed: 1 s at speed 100 moves exactly 100 units.
            if (time > Time.deltaTime)
            {
                transform.position -= new Vector3(0f, Time.deltaTime * speed,0f);
                time -= Time.deltaTime;
            }
            else
            {
                transform.position -= new Vector3(0f, time * speed, 0f);
                time = 0f;
                isDown = false;
            }
        }
    }

    public void SetDown(float time,float speed)
    {
        // time adds up across calls while speed is replaced, so a second SetDown lengthens the
        // fall at the newer speed.
        this.time += time;
        this.speed = speed;
        isDown = true;
    }
}
