/*
 * Reveals showGO when the ToTouchBig component reports a big gesture, and hides it again on the
 * small or other gesture. A click on showGO itself, reported by its ClickThis component, calls
 * WinMidddle.Instance.GameWin.
 */
using UnityEngine;

public class BigApple : MonoBehaviour
{
    
    public GameObject showGO;
    private bool isAddClick;
    // Start is called before the first frame update
    void Start()
    {
        // These subscriptions need a ToTouchBig on this object and a ClickThis on showGO; if
        // either is missing, GetComponent yields null and Start throws.
        GetComponent<ToTouchBig>().BigEvent += Big;
        GetComponent<ToTouchBig>().SmallEvent += SmallThis;
        GetComponent<ToTouchBig>().OtherEvent += SmallThis;
        showGO.GetComponent<ClickThis>().TouchEvent += ClickWin;
    }

    private void Big()
    {
        showGO.SetActive(true);
        if (!isAddClick)
        {
            isAddClick = true;
        }
    }

    private void SmallThis()
    {
        showGO.SetActive(false);
        if (isAddClick)
        {
            isAddClick = false;
        }
    }

    private void ClickWin(Vector2 t)
    {
        WinMidddle.Instance.GameWin();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
