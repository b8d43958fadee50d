/*
 * A target that dodges shots. Given a firing x, GetMassage moves it one fixed step when the shot
 * falls within judgeRange. A Bullet trigger swaps in dieSprite and wins the game. Movement pauses
 * while any pointer is pressed on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RabitTargetAI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    bool isTouch;

    public Sprite dieSprite;

    public float judgeRange = 80f;
    public float moveSpeed = 10f;
    public float moveTime = 0.5f;

    bool isStop;
    public float leftX = -320f;
    public float rightX = 320f;
    int touchCount;


    Coroutine cor;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void GetMassage(float firePosX)
    {
        if (Mathf.Abs(transform.position.x - firePosX) < judgeRange)
        {
            // Near the left edge it steps right and near the right edge it steps left. With the
            // defaults the step is 10 × 0.5 = 5, so the left case covers local x below -315.
            if (transform.localPosition.x < leftX + moveSpeed * moveTime)
            {
                Debug.Log("zuo");
                float endx = transform.localPosition.x + moveSpeed * moveTime;
                AutoMove(endx);
            }
            else if (transform.localPosition.x > rightX - moveSpeed * moveTime)
            {
                Debug.Log("you");
                float endx = transform.localPosition.x - moveSpeed * moveTime;
                AutoMove(endx);
            }
            else
            {
                Debug.Log("随机走");
                // The integer Random.Range returns 0 to 19, so values below 10 give even odds.
                float endx = transform.localPosition.x + (Random.Range(0, 20) < 10 ? moveSpeed * moveTime : -moveSpeed * moveTime);
                AutoMove(endx);
            }
        }
    }

    void AutoMove(float endPosX)
    {
        // A new dodge cancels any step still running, so steps never add up.
        if (cor != null)
        {
            StopCoroutine(cor);
        }
        Debug.Log(endPosX);
        Vector3 dir = Vector3.zero;
        if (endPosX < transform.localPosition.x)
        {
            dir = Vector3.left;
        }
        else
        {
            dir = Vector3.right;
        }
        Debug.Log(dir);
        cor = StartCoroutine(AutoMoveIE(dir));
    }

    IEnumerator AutoMoveIE(Vector3 dir)
    {
        float frame = 0.01f;

        for (float i = 0; i < moveTime; i += frame)
        {

            yield return new WaitForSeconds(frame);
            if (isStop)
            {
                continue;
            }

            // Only the direction is used, not endPosX. About moveTime / 0.01 steps of 0.01 ×
            // moveSpeed are taken, and steps during a pause are skipped, not made up.
            transform.localPosition += frame * moveSpeed * dir;

        }

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Bullet")
        {
            Destroy(collision.gameObject);
            GetComponent<Image>().sprite = dieSprite;
            WinMidddle.Instance.GameWin();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        touchCount++;

        isStop = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        touchCount--;
        // Overlapping presses are counted, so movement resumes only after the last one lifts.
        if (touchCount == 0)
        {
            isStop = false;
        }
    }
}
