/*
 * Swinging claw. While idle it rotates about z back and forth around 180 degrees. FireCath stops
 * the swing and starts a coroutine that lengthens gan until the child Cath reports a catch or
 * fireLength is reached, then shortens it back. Once retracted, the caught object's name decides
 * the outcome: "Enemy" wins, and "Boom" shows a tip and restarts the level half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Launcher : MonoBehaviour
{
    public float fireLength = 240;//发射长度
    public float fireSpeed = 120;//发射速度
    public bool isRotate = true;//可以旋转
    public RectTransform gan;
    private float startLength;
    private int rotateDir = 1;
    public float rotateSpeed = 100.0f;//旋转速度
    public float limitRotation = 50.0f;//停歇角度  
    private Cath cath;
    private bool isFire;
    public bool isStop;
    void Awake()
    {
        cath = GetComponentInChildren<Cath>();
    }
    // Start is called before the first frame update
    void Start()
    {
        startLength = gan.sizeDelta.y;
        Debug.Log(startLength);
    }

    // Update is called once per frame
    void Update()
    {
        if (isStop) return;
        if (isRotate)
        {
            this.transform.Rotate(0, 0, rotateSpeed * Time.deltaTime * rotateDir);
            // With limitRotation at 50 the swing stays within 130 to 230 degrees, clamping and
            // reversing at each end.
            if (transform.rotation.eulerAngles.z < 180 - limitRotation)
            {
                transform.rotation = Quaternion.Euler(0, 0, 180 - limitRotation);
                rotateDir *= -1;
            }
            if (transform.rotation.eulerAngles.z > 180 + limitRotation)
            {
                transform.rotation = Quaternion.Euler(0, 0, 180 + limitRotation);
                rotateDir *= -1;
            }
        }

    }

    public void FireCath()
    {
        if (!isFire)
        {
            StartCoroutine(FireIE());
        }
    }

    IEnumerator FireIE()
    {
        isRotate = false;
        isFire = true;
        // Each step changes the height by fireSpeed × interval, 120 × 0.01 = 1.2 units, so a full
        // 240 extension takes 200 steps.
        float interval = 0.01f;
        for (; ; )
        {
            if (cath.isCath)//碰到障碍物
                break;
            yield return new WaitForSeconds(interval);
            gan.sizeDelta = new Vector2(gan.sizeDelta.x, gan.sizeDelta.y + fireSpeed * interval);
            if (gan.sizeDelta.y >= startLength + fireLength)
            {
                gan.sizeDelta = new Vector2(gan.sizeDelta.x, startLength + fireLength);
                break;
            }
        }
        for (; ; )
        {
            yield return new WaitForSeconds(interval);
            gan.sizeDelta = new Vector2(gan.sizeDelta.x, gan.sizeDelta.y - fireSpeed * interval);
            if (gan.sizeDelta.y <= startLength)
            {
                gan.sizeDelta = new Vector2(gan.sizeDelta.x, startLength);
                if (cath.go != null)
                {
                    if(cath.go.name == "Enemy")
                    {
                        WinMidddle.Instance.GameWin();
                    }
                    if(cath.go.name == "Boom")
                    {
                        GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/LeftTip"));
                        tip.transform.SetParent(GameObject.FindGameObjectWithTag("Level").transform, false);
                        tip.transform.position = cath.go.transform.position;
                        yield return new WaitForSeconds(0.5f);
                        GameConrtoller.Instance.ResetGame();
                    }
                }
                break;
            }
        }
        // Cleared only after retraction, so FireCath is ignored for the whole extend-and-retract
        // cycle.
        isFire = false;
        isRotate = true;
    }
}
