/*
 * Snaps a dragged clothing piece onto the object named "Coat" when their 2D triggers meet, and
 * counts it toward the cloth level's win.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClothItem : MonoBehaviour
{
    public bool isCloth;
    public Vector3 setPos;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (!isCloth)
        {
            if (collision.name == "Coat")
            {
                // Turning off the coat's collider and this drag component stops further triggers
                // with this coat and stops the piece being dragged off; isCloth blocks repeat
                // counting.
                collision.GetComponent<BoxCollider2D>().enabled = false;
                this.GetComponent<TouchMove>().enabled = false;
                transform.parent = collision.transform;
                transform.localPosition = setPos;
                isCloth = true;
                ClothLevel.Instance.clothCount--;
                // The win fires when the count reaches exactly zero; with clothCount 3, the third
                // attached piece wins.
                if(ClothLevel.Instance.clothCount == 0)
                {
                    WinMidddle.Instance.GameWin();
                }
            }
        }
    }
}
