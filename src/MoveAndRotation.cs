using UnityEngine;
using UnityEngine.UI;

public class MoveAndRotation : MonoBehaviour
{
    private float radiu;
    public float moveSpeed = 15f;
    private bool isMove;

    // Use this for initialization
    void Start()
    {
        radiu = GetComponent<RectTransform>().sizeDelta.x * 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);
        // Degrees turned this frame are the distance moved over the circumference times 360, so a
        // smaller object spins faster at the same moveSpeed.
        float z = moveSpeed * Time.deltaTime / (radiu * Mathf.PI * 2) * 360;
        transform.Rotate(0, 0, z);
    }
}
