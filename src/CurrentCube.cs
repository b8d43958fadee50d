/*
 * Treats clicks as wrong until the first child's TouchMoveHide reports minimum alpha. Until then,
 * a click on the cube or on that child spawns a LeftTip prefab at the cube; afterwards, a click
 * wins the level.
 */
using UnityEngine;

public class CurrentCube : MonoBehaviour
{
    private bool isError = true;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<ClickThis>().TouchEvent += ClickEffect;
        transform.GetChild(0).GetComponent<TouchMoveHide>().MinAlphaEvent += SetCurrent;
        transform.GetChild(0).GetComponent<ClickThis>().TouchEvent += ClickEffect;
    }

    private void ClickEffect(Vector2 tf)
    {
        if (isError)
        {
            GameObject tips = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("Tips/LeftTip"));
            // Passing false keeps the prefab's local values, so the world position is set
            // afterwards.
            tips.transform.SetParent(transform.parent, false);
            tips.transform.position = transform.position;
        }
        
        else
        {
            WinMidddle.Instance.GameWin();
        }
    }

    private void SetCurrent()
    {
        isError = false;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
