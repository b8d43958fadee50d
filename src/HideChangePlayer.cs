using UnityEngine;

/// <summary>
/// When the alpha reaches its minimum, winning is unlocked and losing is locked on the player.
/// </summary>
public class HideChangePlayer : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TouchMoveHide>().MinAlphaEvent += PlayerChange;
    }
    void PlayerChange()
    {
        player.GetComponent<WinTrigger>().isLock = false;
        player.GetComponent<TriggerLose>().isLock = true;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
