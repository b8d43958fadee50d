using UnityEngine;
using UnityEngine.UI;

public class Ground : MonoBehaviour
{
    public static Ground Instance = null;
    private void Awake()
    {
        Instance = this;
    }
    public Sprite[] downSprite;
    private int index;
    /// <summary>
    /// The first Down shows downSprite[1]; the win fires on the last sprite, and calls past it
    /// would go out of range.
    /// </summary>
    public void Down()
    {
        index++;
        transform.GetComponent<Image>().sprite = downSprite[index];

        if (index == downSprite.Length -1)
        {
            WinMidddle.Instance.GameWin();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
