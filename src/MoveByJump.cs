/*
 * Starts a one-time run and jump. The first StartMove call sets the animator flag and a horizontal
 * velocity. After startJumpTime seconds a coroutine sets an upward velocity and keeps whatever
 * horizontal speed the body has by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveByJump : MonoBehaviour
{

    private bool isStart;
    public float jumpSpeed = 350f;
    public float moveSpeed = 150f;
    public float startJumpTime = 1f;

    public void StartMove()
    {
        if (isStart)
        {
            return;
        }
        transform.GetComponent<Animator>().SetBool("isStart", true);
        transform.GetComponent<Rigidbody2D>().velocity = new Vector2(moveSpeed, transform.GetComponent<Rigidbody2D>().velocity.y);
        StartCoroutine(GoJumpIE());
        isStart = true;
    }

    IEnumerator GoJumpIE()
    {
        yield return new WaitForSeconds(startJumpTime);
        transform.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.GetComponent<Rigidbody2D>().velocity.x, jumpSpeed);
    }
}
