/*
 * Launches the object named "Ball" up and slightly left on collision by replacing its velocity
 * with (-100, 1000).
 */
using UnityEngine;

public class CollisionUP : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.name == "Ball")
        {
            collision.rigidbody.velocity = Vector3.up * 1000f + Vector3.left * 100f;
        }
    }
}
