/*
 * Cycles an Image through colorArray every changeInterval seconds while isChange is true, and
 * reports the shown color through GetColor. NextColor steps at once and restarts the timer, but
 * only while cycling is on.
 */
using UnityEngine;
using UnityEngine.UI;
public class ColorGrid : MonoBehaviour
{
    public Color[] colorArray;
    private int colorIndex = 0;
    private float changeTimer;
    public float changeInterval = 0.5f;
    public bool isChange = true;
    void Start ()
    {
        // colorArray must hold at least one color; the first one is shown at start.
        transform.GetComponent<Image>().color = colorArray[colorIndex];
    }
	
	void Update ()
    {
        if(isChange)
        {
            changeTimer += Time.deltaTime;
            if (changeTimer > changeInterval)
            {
                // Subtracting the interval keeps the leftover time. With a 0.5 s interval, a frame
                // that ends at 0.62 s leaves 0.12 s toward the next step. At most one step happens
                // per frame.
                changeTimer -= changeInterval;
                colorIndex++;
                if (colorIndex >= colorArray.Length)
                {
                    colorIndex = 0;
                }
                transform.GetComponent<Image>().color = colorArray[colorIndex];
            }
        }
        
	}

    public void NextColor()
    {
        if(isChange)
        {
            changeTimer = 0f;
            colorIndex++;
            if (colorIndex >= colorArray.Length)
            {
                colorIndex = 0;
            }
            transform.GetComponent<Image>().color = colorArray[colorIndex];
        }
    }

    public Color GetColor()
    {
        return colorArray[colorIndex];
    }
}
