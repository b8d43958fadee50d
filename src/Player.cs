/*
 * Runs a jumping character on a Rigidbody2D. FixedUpdate marks it airborne whenever its vertical
 * velocity is nonzero and flips its x scale toward the direction of travel. Update passes that
 * flag to the Animator, and Jump launches only when grounded. Landing on a CiPlatfrom while
 * airborne plays its animation, removes the body and resets the game two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public float jumpSpeed = 150;
    public bool isRight = true;
    bool isJump;


    Rigidbody2D r2d;
    float useGravityScale;
    int count = 0;
    // Use this for initialization
    void Start()
    {
        r2d = transform.GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        // The body is fetched each step because the collision handler destroys it; after that,
        // flipping and jump tracking stop.
        r2d = transform.GetComponent<Rigidbody2D>();
        if (r2d == null)
        {
            return;
        }

        if (Mathf.Abs(r2d.velocity.y) <= 0)
        {
            isJump = false;
        }
        else
        {
            isJump = true;
        }

        if (Mathf.Abs(r2d.velocity.x) != 0)
        {
            // isRight inverts the result for art drawn facing left: moving left with isRight true
            // gives a negative scale.
            transform.localScale = new Vector3(Mathf.Sign(r2d.velocity.x) * Mathf.Abs(transform.localScale.x) * ((isRight) ? 1 : -1), transform.localScale.y, transform.localScale.z);
        }
    }

    private void Update()
    {
        AnimUpdate();
    }
    public void AnimUpdate()
    {
        transform.GetComponent<Animator>().SetBool("isJump", isJump);
    }

    public void Jump()
    {
        r2d = transform.GetComponent<Rigidbody2D>();
        if (r2d == null)
        {
            return;
        }
        if (Mathf.Abs(r2d.velocity.y) <= 0)
        {
            isJump = false;
        }
        if (!isJump)
        {
            count++;
            r2d.velocity = new Vector2(r2d.velocity.x, jumpSpeed);
            isJump = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (isJump && collision.gameObject.GetComponent<CiPlatfrom>())
        {
            collision.gameObject.GetComponent<CiPlatfrom>().PlayAnim();
            Destroy(transform.GetComponent<Rigidbody2D>());
            StartCoroutine(Reset());
            isJump = false;
        }
    }

    IEnumerator Reset()
    {
        yield return new WaitForSeconds(2);
        GameConrtoller.Instance.ResetGame();
    }
}
