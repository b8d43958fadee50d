/*
 * Wins the level once an object named targetName has stayed in physical contact for stayTime
 * seconds. Collision enter starts the timer, Update adds frame time to it, and collision exit
 * stops and resets it.
 */
using UnityEngine;

public class CollisionTargetStayWin : MonoBehaviour
{
    public float stayTime = 2;
    private float stayTimer;

    private bool isStart;

    public string targetName = "Ball";
    private void OnTriggerEnter2D(Collider2D collision)
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log(collision.gameObject.name);
        // The match is by name, not by reference, so any object with that name counts.
        if (collision.gameObject.name == targetName)
        {
            isStart = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            stayTimer += Time.deltaTime;
            if (stayTimer >= stayTime)
            {
                // Clearing isStart makes the win fire once; stayTimer stays above stayTime until
                // an exit resets it.
                isStart = false;
                WinMidddle.Instance.GameWin();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.name == targetName)
        {
            isStart = false;
            stayTimer = 0;
        }
    }
}
