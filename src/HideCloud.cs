using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// HideCloud needs TouchMoveHide for its MinAlphaEvent.
/// </summary>
[RequireComponent(typeof(TouchMoveHide))]
public class HideCloud : MonoBehaviour
{
    private bool isUse;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TouchMoveHide>().MinAlphaEvent += EndAlpha;
    }
    void EndAlpha()
    {
        // isUse keeps later MinAlphaEvents from starting a second win.
        if (!isUse)
        {
            isUse = true;
            StartCoroutine(UseIE());
        }
    }

    IEnumerator UseIE()
    {
        // The children are removed first and the win fires 0.5 seconds later.
        for (int i = 0; i < transform.childCount; i++)
            Destroy(transform.GetChild(i).gameObject);
        yield return new WaitForSeconds(0.5f);

        WinMidddle.Instance.GameWin();
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
