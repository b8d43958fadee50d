/*
 * Swipe toggle driven by TouchRight's start and end events. A horizontal swipe of at least
 * distance hides this object and shows showGO: rightward when isOpen, leftward otherwise.
 */
using UnityEngine;
public class MatchBoxOpen : MonoBehaviour
{
    private float startX;
    public GameObject showGO;
    public bool isOpen = true;
    public float distance = 50;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TouchRight>().TouchStartAddEvent += OnTouchStart;
        GetComponent<TouchRight>().TouchEndAddEvent += OnTouchEnd;
    }
    private void OnTouchStart(Vector2 touchPos)
    {
        startX = touchPos.x;
    }
    private void OnTouchEnd(Vector2 touchPos)
    {
        if (isOpen)
        {
            // For example, a start x of 100 and an end x of 160 with distance 50 opens.
            if (touchPos.x - startX >= distance)
            {
                gameObject.SetActive(false);
                showGO.SetActive(true);
            }
        }
        else
        {
            if (startX - touchPos.x >= distance)
            {
                gameObject.SetActive(false);
                showGO.SetActive(true);
            }
        }
    }
}
