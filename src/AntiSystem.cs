using UnityEngine;
/// <summary>
/// Fires AntiEvent once each time the phone is turned upside down: held upright,
/// Input.acceleration.y is near -1; upside down, near +1.
/// </summary>
public class AntiSystem : MonoBehaviour
{
    public delegate void AntiDelegate();
    public event AntiDelegate AntiEvent;
    public float offect = 0.8f;
    private bool isAnti;

    void Update()
    {
        if (Input.acceleration.y > offect)
        {
            if (!isAnti)
            {
                isAnti = true;
                if (AntiEvent != null)
                {
                    AntiEvent();
                }
            }
        }
        else
        {
            isAnti = false;
        }
    }
}
