/*
 * Fades in a UI Image together with the Images on its direct children. Start sets their alpha to
 * 0. Show runs a coroutine that raises alpha in small steps, and Hide stops that coroutine and
 * sets alpha back to 0. Deeper descendants are never touched, and RGB values are kept throughout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowGO : MonoBehaviour {

    Coroutine showCor;

    public float showTime = 0.3f;

    // Use this for initialization
    void Start () {
        transform.GetComponent<Image>().color = new Color(transform.GetComponent<Image>().color.r,
            transform.GetComponent<Image>().color.g,
            transform.GetComponent<Image>().color.b,
            0);
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<Image>())
            {
                transform.GetChild(i).GetComponent<Image>().color = new Color(transform.GetChild(i).GetComponent<Image>().color.r,
                    transform.GetChild(i).GetComponent<Image>().color.g,
                    transform.GetChild(i).GetComponent<Image>().color.b,
                    0);
            }
        }
    }

    public void Show()
    {
        showCor = StartCoroutine(showIE());
    }

    IEnumerator showIE()
    {
        float interval = 0.01f;
        // With showTime 0.3 and interval 0.01 the loop runs about 30 times, each adding
        // 1/(0.3/0.01) = 1/30 to alpha, so alpha climbs from 0 to about 1. A slow frame rate
        // stretches the fade, because each wait lasts at least one frame.
        for (float i = 0; i < showTime; i += interval)
        {
            // This 0.01 matches interval, and the per-step alpha is worked out from interval, so
            // the two values have to change together.
            yield return new WaitForSeconds(0.01f);
            Image tempImg = transform.GetComponent<Image>();
            tempImg.color = tempImg.color + new Color(0, 0, 0, 1f / (showTime / interval));
            for (int k = 0; k < transform.childCount; k++)
            {
                if (transform.GetChild(k).GetComponent<Image>())
                {
                    Image childImg = transform.GetChild(k).GetComponent<Image>();
                    childImg.color = childImg.color + new Color(0, 0, 0, 1f / (showTime / interval));
                }
            }
        }
    }

    /// <summary>
    /// Alpha drops to 0 at once rather than fading, so a later Show starts its fade from zero
    /// again.
    /// </summary>
    public void Hide()
    {
        StopCoroutine(showCor);
        transform.GetComponent<Image>().color = new Color(transform.GetComponent<Image>().color.r,
    transform.GetComponent<Image>().color.g,
    transform.GetComponent<Image>().color.b,
    0);
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<Image>())
            {
                transform.GetChild(i).GetComponent<Image>().color = new Color(transform.GetChild(i).GetComponent<Image>().color.r,
                    transform.GetChild(i).GetComponent<Image>().color.g,
                    transform.GetChild(i).GetComponent<Image>().color.b,
                    0);
            }
        }
    }
}
