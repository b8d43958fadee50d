using UnityEngine;

/// <summary>
/// Forwards a win to WinMidddle, for callers such as animation events.
/// </summary>
public class GlassWater : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void GameWin()
    {
        WinMidddle.Instance.GameWin();
    }
}
