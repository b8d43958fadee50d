/*
 * On click, drops the stone by adding a Rigidbody2D with gravityScale 80; the presence check means
 * only the first click adds one.
 */
using UnityEngine;
using UnityEngine.UI;
public class DownButton : MonoBehaviour
{
    public Transform stone;
	void Start ()
    {
        GetComponent<Button>().onClick.AddListener(TouchDown);
    }

    private void TouchDown()
    {
        if(!stone.gameObject.GetComponent<Rigidbody2D>())
        {
            stone.gameObject.AddComponent<Rigidbody2D>().gravityScale = 80f;
        }
    }
}
