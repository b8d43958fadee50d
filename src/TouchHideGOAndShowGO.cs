/*
 * Swaps which of two objects is active once TouchMoveHide raises its MinAlphaEvent: hideGO is
 * deactivated and showGO activated.
 */
using UnityEngine;
[RequireComponent(typeof(TouchMoveHide))]
public class TouchHideGOAndShowGO : MonoBehaviour
{
    public GameObject hideGO;
    public GameObject showGO;
    private TouchMoveHide touchMoveHide;
    private void Awake()
    {
        // Fetched in Awake so it is ready when Start subscribes.
        touchMoveHide = GetComponent<TouchMoveHide>();
    }

    void Start()
    {
        touchMoveHide.MinAlphaEvent += EventMether;
    }
    private void EventMether()
    {
        hideGO.SetActive(false);
        showGO.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
