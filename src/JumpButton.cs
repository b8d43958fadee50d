using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Forwards the button click to the Player's Jump.
/// </summary>
public class JumpButton : MonoBehaviour
{
    public Player p;
    private Button bt;
    // Start is called before the first frame update
    void Start()
    {
        bt = GetComponent<Button>();
        bt.onClick.AddListener(Jump);
    }
    void Jump()
    {
        p.Jump();
    }
}
