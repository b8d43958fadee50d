/*
 * Turns a horizontal swipe reported by TouchRight on this same object into a switch. This object
 * is deactivated and leftShow or rightShow is activated, depending on the swipe direction.
 */
using UnityEngine;

public class TouchRightHideShow : MonoBehaviour
{
    public GameObject leftShow;
    public GameObject rightShow;
    private Vector2 startPos = Vector2.zero;
    public float rightDistance = 50;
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
        // Start x 100 and end x 200 give 100 > 50, so rightShow opens. If the matching target is
        // null, this object stays visible.
        if(vec.x - startPos.x> rightDistance)
        {
            if (rightShow != null)
            {
                gameObject.SetActive(false);
                rightShow.SetActive(true);
            }
            
        }
        if (startPos.x -vec.x > rightDistance)
        {
            if (leftShow != null)
            {
                gameObject.SetActive(false);
                leftShow.SetActive(true);
            }
        }
    }
    
    
    void Update()
    {
        
    }
}
