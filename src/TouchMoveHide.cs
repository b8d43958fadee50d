using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Rubbing this object with one finger fades its Image by the distance rubbed, down to minAlpha.
/// </summary>
public class TouchMoveHide : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public delegate void MinAlphaDelegate();
    public event MinAlphaDelegate MinAlphaEvent;
    /// <summary>
    /// Alpha lost per pixel rubbed.
    /// </summary>
    public float hideSpeed = 0.002f;
    public float minAlpha = 0f;
    private int startId = -100;
    private Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (startId == -100)
        {
            startId = eventData.pointerId;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            Color color = image.color;
            color.a = Mathf.Max(color.a - eventData.delta.magnitude * hideSpeed, minAlpha);
            image.color = color;
            // Fires after every rub that leaves it at the minimum, not only the first.
            if (color.a <= minAlpha && MinAlphaEvent != null)
            {
                MinAlphaEvent();
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (startId == eventData.pointerId)
        {
            startId = -100;
        }
    }
}
