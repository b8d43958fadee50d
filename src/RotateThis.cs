using UnityEngine;

public class RotateThis : MonoBehaviour
{
    public float speed = 20;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // speed is in degrees per second around z. A negative value turns the other way.
        transform.Rotate(speed * Vector3.forward * Time.deltaTime);
    }
}
