/*
 * Reports a game win each time this object becomes enabled, including the first time.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowGameWin : MonoBehaviour
{


    void Start()
    {

    }

    private void OnEnable()
    {
        WinMidddle.Instance.GameWin();
    }
    void Update()
    {
       
    }
}
