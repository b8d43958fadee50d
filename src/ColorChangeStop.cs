/*
 * A button that flips the linked ColorGrid's isChange flag on each click, pausing or resuming its
 * color cycling.
 */
using UnityEngine;
using UnityEngine.UI;
public class ColorChangeStop : MonoBehaviour
{
    public ColorGrid target;
    void Start ()
    {
        transform.GetComponent<Button>().onClick.AddListener(TouchDown);
    }

    void TouchDown()
    {
      target.isChange = !target.isChange;
    }
}
