/*
 * Lets the player drag heartGO once. TouchThis down shows it at the touch, move makes it follow
 * the finger while keeping its z, and the first release sets isGet and unlocks ci. After that,
 * every handler returns at once.
 */
using UnityEngine;

public class GetHurt : MonoBehaviour
{
    public GameObject heartGO;

    private bool isGet;

    public ClickInput ci;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TouchThis>().DownEvent += Down;
        GetComponent<TouchThis>().MoveEvent += Move;
        GetComponent<TouchThis>().UpEvent += Up;
    }

    private void Up(Vector2 touchPos)
    {
        if (isGet)
        {
            return;
        }
        isGet = true;
        // ci must be assigned in the inspector, or this first release throws.
        ci.isLock = false;
    }

    private void Move(Vector2 touchPos)
    {
        if (isGet)
        {
            return;
        }
        heartGO.transform.position = new Vector3(touchPos.x, touchPos.y, heartGO.transform.position.z);
    }

    private void Down(Vector2 touchPos)
    {
        if (isGet)
        {
            return;
        }
        heartGO.SetActive(true);
        heartGO.transform.position = new Vector3(touchPos.x, touchPos.y, heartGO.transform.position.z);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
