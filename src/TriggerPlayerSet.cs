/*
 * Carries an object named "Player" along with this trigger. On first contact it records the
 * player's offset. On each physics step while touching, it pins the player to that offset, cancels
 * its vertical velocity and keeps its z.
 */
using UnityEngine;

public class TriggerPlayerSet : MonoBehaviour
{
    private float offectY;
    private float offectX;
    private bool isTouch;
    private Collider2D col;
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (isTouch)
        {
            col.transform.position = new Vector3(transform.position.x + offectX, transform.position.y+offectY,col.transform.position.z);
            col.GetComponent<Rigidbody2D>().velocity = new Vector2(col.GetComponent<Rigidbody2D>().velocity.x, 0);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        TriggerPlayer(collision);
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // The flag clears on every exit, whichever collider leaves.
        isTouch = false;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        TriggerPlayer(collision);
    }
    private void TriggerPlayer(Collider2D col)
    {
        Debug.Log(col.name);
        if (col.name == "Player")
        {
            if (!isTouch)
            {
                // The offset is captured only on first contact, so repeated stay calls do not
                // reset it.
                offectY = col.transform.position.y - transform.position.y;
                offectX = col.transform.position.x - transform.position.x;
                isTouch = true;
            }
            this.col = col;
        }

    }
}
