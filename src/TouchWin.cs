using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// A tap on this object wins the level; TriggerEat enables it when the pieces are merged.
/// </summary>
public class TouchWin : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        WinMidddle.Instance.GameWin();
    }
}
