using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Raises TouchEvent with the pointer position when this object is clicked.
/// </summary>
public class ClickThis : MonoBehaviour, IPointerClickHandler
{
    public delegate void TouchDelegate(Vector2 pos);
    public event TouchDelegate TouchEvent;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (TouchEvent != null)
        {
            TouchEvent(eventData.position);
        }
    }
}
