/*
 * A horizontal swipe reported by TouchRight on this object that is longer than rightDistance
 * deactivates hideGO and activates rightShow or leftShow, depending on direction.
 */
using UnityEngine;

public class TouchRightShowGOAndHideGO : MonoBehaviour
{
    public GameObject leftShow;
    public GameObject rightShow;
    public GameObject hideGO;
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
        Debug.Log("1344");
        // Rightward movement is tested first, and the else-if lets at most one target open per
        // swipe. hideGO must be set whenever either show target is set.
        if (vec.x - startPos.x > rightDistance)
        {
            if (rightShow != null)
            {
                hideGO.SetActive(false);
                rightShow.SetActive(true);
            }

        }
        else if (startPos.x - vec.x > rightDistance)
        {
            if (leftShow != null)
            {
                hideGO.SetActive(false);
                leftShow.SetActive(true);
            }
        }
    }
    
    
    void Update()
    {
        
    }
}
