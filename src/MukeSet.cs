using UnityEngine;

public class MukeSet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<TouchMoveBack>().UpEvent += SetMuke;
    }

    /// <summary>
    /// Each drop removes one cat. The win fires when the count reaches exactly zero.
    /// </summary>
    void SetMuke(Transform tf)
    {
        FoodCatLevel.Instance.catCount--;
        gameObject.SetActive(false);
        if (FoodCatLevel.Instance.catCount == 0)
        {
            WinMidddle.Instance.GameWin();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
