using UnityEngine;
/// <summary>
/// RequireComponent ensures ClickThis exists for the subscription made in Start.
/// </summary>
[RequireComponent(typeof(ClickThis))]
public class ClickThisHideShowGO : MonoBehaviour
{

    public GameObject showGO;

    public GameObject hideGO;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<ClickThis>().TouchEvent += ShowAddHide;
    }

    private void ShowAddHide(Vector2 pos)
    {
        // Either object may be left unassigned; a null one is skipped.
        if (showGO!=null)
        {
          showGO.SetActive(true);
        }
        if (hideGO!=null)
        {
            hideGO.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
