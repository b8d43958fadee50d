/*
 * Turns this object 180 degrees about y when a touch on TouchRight ends far enough to the left of
 * where it started.
 */
using UnityEngine;
[RequireComponent(typeof(TouchRight))]
public class TouchRightBack : MonoBehaviour
{
    public float IntervalX = 100;
    private Vector2 startPos = Vector2.zero;
    void Start()
    {
        GetComponent<TouchRight>().TouchStartAddEvent += TouchStart;
        GetComponent<TouchRight>().TouchEndAddEvent += TouchEnd;
    }
    private void TouchStart(Vector2 vec)
    {
        startPos = vec;
    }
    private void TouchEnd(Vector2 vec)
    {
        // Start x 500 and end x 380 give 120, which exceeds the default 100, so the rotation is
        // set. Nothing here turns it back.
        if(startPos.x - vec.x > IntervalX)
        {
            //回复为手机拿起未翻转
            transform.localRotation = Quaternion.Euler(0,180,0);
        }
    }
    
    
    void Update()
    {
        
    }
}
