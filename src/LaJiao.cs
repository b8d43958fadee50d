/*
 * Joins two draggable pieces. Each frame it checks whether targetLajiao sits about one height
 * above or below this piece and lines up horizontally; if so, it locks both, stacks them and wins.
 */
using UnityEngine;
public class LaJiao : MonoBehaviour
{
    public float h;
    public float w;
    public Transform targetLajiao;
    public float offect = 0.03f;
    // Start is called before the first frame update
    void Start()
    {
        h = GetComponent<RectTransform>().rect.height;
        w = GetComponent<RectTransform>().rect.width;

    }

    // Update is called once per frame
    void Update()
    {
        // With h at 100 and offect at 0.03, the vertical gap must be between 99.97 and 100.03 and
        // the x gap under 0.03.
        if (Mathf.Abs(targetLajiao.localPosition.y - transform.localPosition.y) < h + offect)
        {
            if (Mathf.Abs(targetLajiao.localPosition.y - transform.localPosition.y) > h - offect)
            {
                if(Mathf.Abs(targetLajiao.localPosition.x - transform.localPosition.x) < offect)
                {
                    transform.GetComponent<TouchMove>().enabled = false;
                    targetLajiao.GetComponent<TouchMove>().enabled = false;
                    this.enabled = false;

                    if(targetLajiao.localPosition.y > transform.localPosition.y)
                    {
                        // The pieces are placed h−50 apart, so they overlap by 50 units after
                        // snapping.
                        targetLajiao.localPosition = transform.localPosition + new Vector3(0, h-50, 0);
                    }
                    else
                    {
                        targetLajiao.localPosition = transform.localPosition - new Vector3(0, h-50, 0);
                    }

                    WinMidddle.Instance.GameWin();
                }
            }
        }
    }
}
