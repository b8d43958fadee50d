using UnityEngine;
/// <summary>
/// Fires virbratorEvent when the phone is shaken: a jump in Input.acceleration larger than
/// shakeOffect between two frames.
/// </summary>
public class Vibrator : MonoBehaviour
{
    public delegate void VirbratorDelegate();
    public event VirbratorDelegate virbratorEvent;
    public float shakeOffect = 1.5f;
    private Vector3 lastAcceleration;

    void Start()
    {
        lastAcceleration = Input.acceleration;
    }

    void Update()
    {
        if ((Input.acceleration - lastAcceleration).magnitude > shakeOffect)
        {
            if (virbratorEvent != null)
            {
                virbratorEvent();
            }
        }
        lastAcceleration = Input.acceleration;
    }
}
