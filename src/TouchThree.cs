/*
 * Wins the game once all three TouchThis objects are held down at the same time, counting presses
 * down and releases up.
 */
using UnityEngine;

public class TouchThree : MonoBehaviour
{
    public TouchThis tt1;
    public TouchThis tt2;
    public TouchThis tt3;
    private int count = 3;
    private bool isWin;
    void Start()
    {
        tt1.DownEvent += AddForce;
        tt1.UpEvent += RemoveForce;
        tt2.DownEvent += AddForce;
        tt2.UpEvent += RemoveForce;
        tt3.DownEvent += AddForce;
        tt3.UpEvent += RemoveForce;
    }
    private void AddForce(Vector2 vector2)
    {
        if (isWin)
        {
            return;
        }
        // Starting from 3, pressing tt1 and tt2 gives 1 and releasing tt1 gives 2. Pressing tt1
        // and tt3 then reaches 0 and wins. After that, isWin stops any further change.
        count--;
        if(count <= 0)
        {
            isWin = true;
            WinMidddle.Instance.GameWin();
        }
    }
    private void RemoveForce(Vector2 vector2)
    {
        if (isWin)
        {
            return;
        }
        count++;
    }
    
    
    void Update()
    {
        
    }
}
