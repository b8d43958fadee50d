/*
 * Checks typed text against an expected answer. On click it calls the level's GameWin when the
 * linked Text equals rightString, and otherwise spawns a "Tips/LeftTip" prefab at the button.
 * While isLock is true, the tip is always spawned and the text is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClickInput : MonoBehaviour
{
    public Text inputText;


    private Button bt;
    public bool isLock;
    public string rightString = "7";
    // Use this for initialization
    void Start ()
    {
        bt = GetComponent<Button>();
        bt.onClick.AddListener(Click);
    }
	
    private void Click()
    {
        if(isLock)
        {
            GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/LeftTip"));
            tip.transform.SetParent(transform.parent);
            tip.transform.position = transform.position;
        }
        else
        {
            // The comparison is exact, so "07" or a trailing space does not match "7".
            if (rightString == inputText.text)
            {
                WinMidddle.Instance.GameWin();
            }
            else
            {
                GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/LeftTip"));
                tip.transform.SetParent(transform.parent, false);
                tip.transform.position = transform.position;
            }
        }
	}
}
