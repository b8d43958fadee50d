using UnityEngine;
/// <summary>
/// On the player: touching the object named targetName restarts the level unless isLock.
/// </summary>
public class TriggerLose : MonoBehaviour
{
    public string targetName = "Enemy";
    public bool isLock;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!isLock && collision.name == targetName)
        {
            GameConrtoller.Instance.ResetGameByOver();
        }
    }
}
