/*
 * When this element hits a Wall, it finds the screen edge it is near and moves itself just past
 * that edge. It then places realPlayer just outside the opposite edge and sends it toward enemy,
 * both at 150 through MoveTargetByTime. Destroying TouchMove and TouchMoveEffect stops further
 * dragging.
 */
using UnityEngine;

public class RealPlayer : MonoBehaviour
{
    public Transform realPlayer;
    public Transform enemy;
    float h, w;
    // Use this for initialization
    void Start()
    {
        h = GetComponent<RectTransform>().sizeDelta.y;
        w = GetComponent<RectTransform>().sizeDelta.x;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Wall")
        {
            float x1 = transform.position.x, y1 = transform.position.y, x2 = realPlayer.position.x, y2 = realPlayer.position.y;
            // Edges are tested against the element's own size. Near the left edge, realPlayer
            // enters past the right edge with y mirrored, so y 100 on an 800-tall screen gives
            // 700.
            if (transform.position.x < w)
            {
                x1 = -w / 2;
                x2 = Screen.width + w / 2;

                y2 = Screen.height - transform.position.y;
            }
            else if (transform.position.x > Screen.width - w)
            {
                x1 = Screen.width + w / 2;
                x2 = -w / 2;
                y2 = transform.position.y;

            }
            // This vertical test runs second and overwrites x2, so a hit near a corner is handled
            // as a top or bottom exit.
            if (transform.position.y < h)
            {
                y1 = -h / 2;
                y2 = Screen.height + h / 2;
                x2 = transform.position.x;
            }
            else if (transform.position.y > Screen.height - h)
            {
                y1 = Screen.height + h / 2;
                y2 = -h / 2;
                x2 = transform.position.x;
            }

            Destroy(GetComponent<TouchMove>());
            Destroy(GetComponent<TouchMoveEffect>());
            transform.GetComponent<MoveTargetByTime>().SetMove(150, new Vector3(x1, y1, transform.position.z));
            realPlayer.position = new Vector3(x2, y2, transform.position.z);
            realPlayer.GetComponent<MoveTargetByTime>().SetMove(150, new Vector3(enemy.position.x, enemy.position.y, realPlayer.position.z));
        }
    }
}
