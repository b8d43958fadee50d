/*
 * Picks one of four slots at random and hides the first child of that slot's display. Only the
 * matching button wins; every other button drops a "Tips/LeftTip" marker at its own position.
 */
using UnityEngine;
using UnityEngine.UI;
public class IphoneLevel : MonoBehaviour
{
    public int currentID;
    public Transform[] showTran;
    public Button[] btAll;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Range excludes its upper bound, so currentID is 0 to 3, and showTran needs
        // at least four entries.
        currentID = Random.Range(0, 4);

        showTran[currentID].transform.GetChild(0).gameObject.SetActive(false);

        for (int i = 0; i < btAll.Length; i++)
        {
            if (i == currentID)
            {
                btAll[i].onClick.AddListener(Buy);
            }
            else
            {
                // A copy is needed so each lambda keeps its own index rather than sharing the loop
                // variable.
                int j = i;
                btAll[i].onClick.AddListener(() => { None(btAll[j].transform); });
            }
        }

    }

    void Buy()
    {
        WinMidddle.Instance.GameWin();
    }
    void None(Transform t)
    {
        GameObject left = Instantiate(Resources.Load<GameObject>("Tips/LeftTip"));
        left.transform.SetParent(transform.parent);
        left.transform.position = t.position;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
