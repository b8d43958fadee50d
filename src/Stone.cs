using UnityEngine;

public class Stone : MonoBehaviour {

    public float touchTime = 3;

    private Quaternion qua;

    Vector3 pos = Vector3.zero;

    public float touchTimer;

    private bool isTouch;

    private bool isOver;
    // Use this for initialization
    void Start () {
        pos = transform.position;
        qua = transform.rotation;
	}

    /// <summary>
    /// Removing the Rigidbody2D freezes the stone at its restored pose until one is added again;
    /// the contact, the timer and the win start over.
    /// </summary>
    public void ResetThis()
    {
        transform.position = pos;
        transform.rotation = qua;
        isTouch = false;
        touchTimer = 0;
        isOver = false;
        Destroy(GetComponent<Rigidbody2D>());
    }
	
	// Update is called once per frame
	void Update () {
        // isOver makes the win fire only once, even though the timer keeps being met.
        if (isTouch && !isOver)
        {
            touchTimer += Time.deltaTime;
            if (touchTimer > touchTime)
            {
                isOver = true;
                Debug.Log("win");
                WinMidddle.Instance.GameWin();
            }
        }
	}

    /// <summary>
    /// Contact is started by a collision but ended only by a trigger exit, so the stone needs a
    /// trigger collider as well for the timer to reset.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        isTouch = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        isTouch = false;
        touchTimer = 0;
    }
}
