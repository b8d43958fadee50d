/*
 * Lifts a bottle cap as the player drags right across it. TouchRight start and move events feed in
 * the horizontal distance, and each full IntervalPosX of it raises the cap by IntervalPosY until
 * the cap pops open and the level is won.
 */
using UnityEngine;

public class BottleCover : MonoBehaviour
{
    private float startPosY;
    public float IntervalPosY = 5f;

    public float IntervalPosX = 50f;

    public float maxPosY = 30f;

    public float openPosY = 100f;

    private float addPosY;
    private float posTimer;
    private bool isUp;
    private Vector2 lastPos;
    // Start is called before the first frame update
    void Start()
    {
        startPosY = transform.localPosition.y;
        GetComponent<TouchRight>().TouchStartAddEvent += TouchRightStart;
        GetComponent<TouchRight>().TouchMoveAddEvent += TouchRightMove;
    }

    private void TouchRightStart(Vector2 pos)
    {
        lastPos = pos;
    }
    private void TouchRightMove(Vector2 pos)
    {
        if (isUp)
        {
            return;
        }
        // A leftward drag subtracts from the total, so back-and-forth motion cancels out.
        posTimer += (pos - lastPos).x;
        while (posTimer > IntervalPosX)
        {
            posTimer -= IntervalPosX;
            addPosY += IntervalPosY;
            transform.localPosition = new Vector3(transform.localPosition.x, startPosY + addPosY, transform.localPosition.z);
            // With the defaults, six steps (300 units of rightward drag) reach 30, and the cap
            // jumps to startPosY + 100.
            if (addPosY >= maxPosY)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, startPosY + openPosY, transform.localPosition.z);
                isUp = true;
                WinMidddle.Instance.GameWin();
                return;
            }
        }
        lastPos = pos;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
