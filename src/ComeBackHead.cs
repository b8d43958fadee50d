/*
 * Triggers a win when the player swipes left by at least backLength. TouchRight start records the
 * position, and touch end compares x; a swipe that is long enough sets the Animator's isStart bool
 * and calls GameWin after 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComeBackHead : MonoBehaviour
{
    public float backLength = 50;

    private Vector2 startPos= Vector2.zero;
    private Animator anim;
    private bool isWin;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        GetComponent<TouchRight>().TouchStartAddEvent += TouchStart;
        GetComponent<TouchRight>().TouchEndAddEvent += TouchEnd;
    }

    private void TouchStart(Vector2 vec)
    {
        startPos = vec;
    }
    private void TouchEnd(Vector2 vec)
    {
        if (isWin)
        {
            return;
        }
        // Example: a start x of 300 and an end x of 240 give 60 ≥ 50, a win; a rightward swipe
        // gives a negative difference.
        if (startPos.x-vec.x >= backLength)
        {
            anim.SetBool("isStart", true);
            // isWin blocks repeat swipes during the delay, so GameWin runs only once.
            isWin = true;
            StartCoroutine(winIE());
        }
    }

    IEnumerator winIE()
    {
        yield return new WaitForSeconds(0.5f);
        WinMidddle.Instance.GameWin();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
