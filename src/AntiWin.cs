using UnityEngine;

/// <summary>
/// Wins the level the first time the AntiSystem event fires.
/// </summary>
public class AntiWin : MonoBehaviour
{
    private bool isWin;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<AntiSystem>().AntiEvent += AntiThis;
    }

    private void AntiThis()
    {
        // isWin keeps later events from calling GameWin again.
        if (!isWin)
        {
            isWin = true;
            WinMidddle.Instance.GameWin();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
