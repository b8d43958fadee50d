/*
 * Until it finishes, checks the local y each frame; within offect of endPosY it snaps there, shows
 * its first child as water and disables TouchMove. With the defaults, any y from -412 to -392
 * snaps.
 */
using UnityEngine;

public class Glass : MonoBehaviour
{
    public float endPosY = -402;
    public float offect = 10;
    public bool isEnd;
    public GameObject water;
    void Awake()
    {
        water = transform.GetChild(0).gameObject;
    }
    void Update()
    {
        if (isEnd) return;
        Debug.Log(transform.localPosition.y);
        if (Mathf.Abs(transform.localPosition.y - endPosY) <= offect)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, endPosY, transform.localPosition.z);
            isEnd = true;
            water.SetActive(true);
            transform.GetComponent<TouchMove>().enabled = false;
        }
    }
}
