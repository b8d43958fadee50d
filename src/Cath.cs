using UnityEngine;
/// <summary>
/// The claw at the end of the Launcher's rod: catches the first object it touches and carries it
/// back with the rod.
/// </summary>
public class Cath : MonoBehaviour
{
    public bool isCath;
    public GameObject go;
    private RectTransform gan;

    void Awake()
    {
        gan = transform.parent.GetComponent<RectTransform>();
    }

    void Update()
    {
        // The rod's pivot is in its centre, so its end is half its length below.
        transform.localPosition = new Vector3(0, -gan.sizeDelta.y / 2, transform.localPosition.z);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!isCath)
        {
            isCath = true;
            go = collision.gameObject;
            go.transform.SetParent(transform, true);
        }
    }
}
