/*
 * When ContinuousClick reaches its click threshold, sets the parent Animator's "isStart" bool and
 * destroys the parent after boomTime (0.5 s). isBoom makes this happen once, despite repeated
 * EndEvent calls.
 */
using UnityEngine;

public class ContinuousClickBoom : MonoBehaviour
{

    bool isBoom = false;
    float boomTime = 0.5f;
    void Start ()
    {
        GetComponent<ContinuousClick>().EndEvent += TouchBoom;
	}

    void TouchBoom()
    {
        if (!isBoom)
        {
            transform.parent.GetComponent<Animator>().SetBool("isStart", true);

            Destroy(transform.parent.gameObject, boomTime);
            isBoom = true;
        }
    }
	
	void Update ()
    {
		
	}
}
