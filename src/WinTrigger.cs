using UnityEngine;
/// <summary>
/// On the player: touching the object named targetName wins the level unless isLock.
/// </summary>
public class WinTrigger : MonoBehaviour
{
    public string targetName = "Target";
    public bool isLock = true;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!isLock && collision.name == targetName)
        {
            WinMidddle.Instance.GameWin();
        }
    }
}
