/*
 * Runs a timed dash: each button press drives catTF right for runTime seconds, and the first press
 * starts a clock. Update shows the elapsed time, and once it passes maxTime it calls
 * GameConrtoller's over-reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TrophyGame : MonoBehaviour
{
    public Button runBT;
    public Rigidbody2D catTF;
    public float maxTime = 3.88f;
    public Text timeText;
    private float timer;
    public float runTime = 0.5f;
    public float runSpeed = 10;
    private bool isStart;
    private float startTime;
    private Coroutine runCor;
    // Start is called before the first frame update
    void Start()
    {
        runBT.onClick.AddListener(StartRun);
    }
    private void StartRun()
    {
        if (!isStart)
        {
            isStart = true;
            startTime = Time.time;
        }
        // Stopping the previous burst lets a new press restart the full runTime window. Otherwise
        // the old coroutine would halt the cat partway through the new one.
        if (runCor != null)
        {
            StopCoroutine(runCor);
            catTF.velocity = new Vector2(0, 0);
        }
        runCor = StartCoroutine(RunIE());
    }
    IEnumerator RunIE()
    {
        catTF.velocity = new Vector2(runSpeed, 0);
        yield return new WaitForSeconds(runTime);
        catTF.velocity = new Vector2(0, 0);
    }
    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            float t = Time.time - startTime;
            // Past the limit, the display holds at maxTime and the reset call repeats each frame
            // while isStart stays true.
            if (t > maxTime)
            {
                t = maxTime;
                GameConrtoller.Instance.ResetGameByOver();
            }
            // Formats whole seconds plus two digits of hundredths, e.g. 2.07 shows "2.07s".
            timeText.text = (int)t + "." + ((int)(t * 100) % 100).ToString("00") + "s";
        }
    }
}
