using UnityEngine;
/// <summary>
/// Level state for the apple level: count is the portions still to eat, and the level is won
/// once when it reaches 0; removeCount is how many people may still be dragged away.
/// </summary>
public class ApplePeopleLevel : MonoBehaviour
{
    public int count = 3;
    public int removeCount = 1;
    private bool isWin;

    public static ApplePeopleLevel Instance { get; private set; }

    void Awake()
    {
        // Set in Awake so that the eaters can reach it.
        Instance = this;
    }

    void Update()
    {
        if (!isWin && count <= 0)
        {
            isWin = true;
            WinMidddle.Instance.GameWin();
        }
    }
}
