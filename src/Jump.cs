/*
 * Sets the Rigidbody2D's upward velocity to speed unless the body is moving vertically. While it
 * moves, the ColorGrid advances whenever its color equals this object's target color.
 */
using UnityEngine;

public class Jump : MonoBehaviour
{
    public float speed = 300;
    private bool isJump;

    public ColorGrid cg;

    public void JumpThis()
    {
        if (isJump == false)
        {
            transform.GetComponent<Rigidbody2D>().velocity = Vector2.up * speed;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Mathf.Abs(transform.GetComponent<Rigidbody2D>().velocity.y) <= 0)
        {
            isJump = false;
        }
        else
        {
            isJump = true;
            if(cg != null && cg.GetColor() == transform.GetComponent<CollisionTargetColorWin>().targetColor)
            {
                cg.NextColor();
            }
        }
    }
}
