/*
 * A die that is dragged into the pot and re-rolled when the pot reactivates it. Dropping it
 * through TouchMoveBack's UpEvent deactivates it and adds one to DicePot's count. When re-enabled,
 * it returns to its start position and shows a random face between minNum and maxNum. Clicking it
 * wins if isTure is set, and otherwise spawns a tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class DiceTemp : MonoBehaviour
{
    private bool canShow = false;
    private bool canJudge = false;
    public Sprite[] diceNumSprite;
    public int num = 5;
    Vector3 startPos;
    public int minNum = 4;
    public int maxNum = 6;
    public bool isTure;
    void Start ()
    {
        startPos = transform.position;
        GetComponent<TouchMoveBack>().UpEvent += SetPot;
        GetComponent<ClickThis>().TouchEvent += Click;
    }
  

    private void OnEnable()
    {
        // canShow skips the first OnEnable, which runs before Start has recorded startPos.
        if(canShow)
        {
            canJudge = true;
            transform.position = startPos;
            transform.GetChild(0).gameObject.SetActive(false);
            // Random.Range with ints excludes the upper bound. minNum 5 and maxNum 6 give value 4
            // or 5, which picks that sprite index and sets num to 5 or 6, so diceNumSprite needs
            // at least maxNum entries.
            int value = UnityEngine.Random.Range(minNum - 1, maxNum);
            transform.GetComponent<Image>().sprite = diceNumSprite[value];
            num = value + 1;
            GetComponent<TouchMoveBack>().isEnd = false;
        }
        else
        {
           canShow = true;
        }
    }
    private void Click(Vector2 pos)
    {
        if (isTure)
        {
            WinMidddle.Instance.GameWin();
        }
        else
        {
            GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/LeftTip"));
            // The tip is parented under the object tagged "Level" without keeping its world
            // position, then placed at the die.
            tip.transform.SetParent(GameObject.FindGameObjectWithTag("Level").transform, false);
            tip.transform.position = transform.position;
        }
    }
	
	private void SetPot(Transform tf)
    {
        gameObject.SetActive(false);
        DicePot.Instance.currentDiceCount ++;
    }

    void Update ()
    {
    }
}
