/*
 * Merges touching UI circles: the wider one grows by the smaller's width and takes its level, and
 * at exactly level 5 it switches from TouchMove to TouchWin.
 */
using UnityEngine;
using UnityEngine.UI;
public class TriggerEat : MonoBehaviour
{
    //合成等級
    public int level = 1;
    private void OnTriggerEnter2D(Collider2D collision)
    {
            //触发碰撞的物体若拥有TriggerEat功能
            if (collision.GetComponent<TriggerEat>()  )
            {
                //大的吃小的
                if (collision.GetComponent<RectTransform>().rect.width > transform.GetComponent<RectTransform>().rect.width)
                {
                    // The wider object grows before this one is destroyed; with equal widths
                    // neither side merges.
                    collision.GetComponent<TriggerEat>().BigThis(transform.GetComponent<RectTransform>().rect.width, GetComponent<TriggerEat>().level);
                    Destroy(gameObject);

                }
            }
       }
    public void BigThis(float  addNum,int level)
    {
        this.level += level;
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetComponent<RectTransform>().rect.width + addNum, transform.GetComponent<RectTransform>().rect.height + addNum);
        // The collider radius is reset to half the new width so the trigger matches the enlarged
        // circle.
        transform.GetComponent<CircleCollider2D>().radius = transform.GetComponent<RectTransform>().rect.width / 2f;
        if (this.level == 5)
        {
            GetComponent<TouchMove>().enabled =false;
            GetComponent<TouchWin>().enabled = true;

        }
    }

}
