/*
 * Animates a lid on click. The first child rises openH units over openTime, holds for waitTime,
 * lowers over closeTime and snaps back to its start height. isOpen blocks new clicks until the
 * whole cycle ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpenBox : MonoBehaviour
{
    public float openH = 50;
    public float openTime = 1;
    public float waitTime = 1;
    public float closeTime = 1;
    float startH;
    RectTransform openTarget;

    bool isOpen;
    // Use this for initialization
    void Start()
    {
        openTarget = transform.GetChild(0).GetComponent<RectTransform>();
        transform.GetComponent<ClickThis>().TouchEvent += OpenThis;
        startH = openTarget.localPosition.y;
    }

    void OpenThis(Vector2 tf)
    {
        if (!isOpen)
        {
            StartCoroutine(OpenIE());
            isOpen = true;
        }
    }

    IEnumerator OpenIE()
    {
        float interval = 0.01f;
        // The steps are 0.01 s waits, so the real duration depends on frame rate. The last step
        // stops just short of the top: with the defaults the lid reaches about 0.99 × 50 = 49.5.
        for (float i = 0; i < openTime; i += interval)
        {
            yield return new WaitForSeconds(interval);
            openTarget.localPosition = new Vector3(openTarget.localPosition.x, startH + openH / (openTime) * i, openTarget.localPosition.z);
        }
        yield return new WaitForSeconds(waitTime);
        for (float i = 0; i < closeTime; i += interval)
        {
            yield return new WaitForSeconds(interval);
            openTarget.localPosition = new Vector3(openTarget.localPosition.x, startH + (openH - openH / (closeTime) * i), openTarget.localPosition.z);
        }
        // Snaps exactly to startH, because the closing loop stops one step short of it.
        openTarget.localPosition = new Vector3(openTarget.localPosition.x, startH, openTarget.localPosition.z);
        isOpen = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
