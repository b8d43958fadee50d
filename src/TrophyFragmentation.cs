/*
 * When ContinuousClick on this object raises EndEvent, this swaps the Image's sprite to sp and
 * reports a game win.
 */
using UnityEngine;
using UnityEngine.UI;
public class TrophyFragmentation : MonoBehaviour
{
    public Sprite sp;
    void Start()
    {
        GetComponent<ContinuousClick>().EndEvent += EndWin;
    }
    private void EndWin()
    {
        Debug.Log(0);
        GetComponent<Image>().sprite = sp;
        WinMidddle.Instance.GameWin();
    }
    
    
    void Update()
    {
        
    }
}
