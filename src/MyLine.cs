/*
 * Stretches a UI element into a line segment. DrawLine places the element at the start point,
 * scales its x by the segment length and rotates it to the segment's angle. WorldToCanvasPoint
 * converts a world position into the canvas's local coordinates through the main camera's screen
 * point.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class MyLine : MonoBehaviour
{
    public Vector2 startPos;
    public Vector2 endPos;
    public float width;
    // Use this for initialization
    void Start()
    {

    }

    public static Vector2 WorldToCanvasPoint(Canvas canvas, Vector3 worldPos)
    {
        Vector2 localPoint = new Vector2();
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    canvas.transform as RectTransform,
                    Camera.main.WorldToScreenPoint(worldPos),
                    canvas.worldCamera,
                    out localPoint);
        return localPoint;
    }

    public void DrawLine(Vector2 startPos, Vector2 endPos, float width)
    {
        transform.position = (Vector3)startPos + new Vector3(0, 0, 10);
        // Both axes are divided by the screen width, so a full width maps to 800 units and the
        // angle is kept; on a 1600-wide screen (400, 200) becomes (200, 100).
        startPos = new Vector2(startPos.x / Screen.width * 800, startPos.y / Screen.width * 800);
        endPos = new Vector2(endPos.x / Screen.width * 800, endPos.y / Screen.width * 800);
        float dis = Vector2.Distance(startPos, endPos);
        // With a width of 1 on the rect, the x scale alone equals the line length.
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1, width);
        transform.localScale = new Vector3(dis, 1, 1);
        float angle = Vector2.SignedAngle(Vector2.right, endPos - startPos);
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
