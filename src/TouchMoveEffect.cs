using UnityEngine;
/// <summary>
/// Placeholder effect of a dragged object; RealPlayer only destroys it, no member is called.
/// </summary>
public class TouchMoveEffect : MonoBehaviour
{
}
