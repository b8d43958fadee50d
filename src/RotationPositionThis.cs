using UnityEngine;

public class RotationPositionThis : MonoBehaviour {

    public Transform middle;

    private float Length;

    private float startRotation;

    public float radianSpeed = 100;

    // Use this for initialization
    void Start()
    {
        Length = Vector3.Distance(middle.position, transform.position);
        // The angle is measured clockwise from world up to the object, so Update's Sin/Cos pair
        // puts angle 0 straight above the middle point and starts where the object stands.
        startRotation = Vector2.SignedAngle(transform.position - middle.position, Vector3.up);
        Debug.Log(startRotation);
    }

    // Update is called once per frame
    void Update()
    {
        // Despite the name, the speed is in degrees per second and is converted to radians just
        // below.
        startRotation += radianSpeed * Time.deltaTime;

        transform.position = new Vector3(middle.position.x + Mathf.Sin(startRotation / 180 * Mathf.PI) * Length,
             middle.position.y + Mathf.Cos(startRotation / 180 * Mathf.PI) * Length,
                 transform.position.z);
        // Wrapping keeps the angle in (0, 360] so it cannot grow without bound over a long
        // session.
        if (startRotation > 360)
        {
            startRotation -= 360;
        }
    }
}
