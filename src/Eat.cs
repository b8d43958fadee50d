/*
 * Lets a creature eat the object named foodName on trigger contact, destroying the food. The first
 * time this creature eats, it lowers FoodCatLevel's count, swaps to eatSprite if one is set, and
 * wins half a second after the count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Eat : MonoBehaviour
{
    public string foodName = "Food";
    private bool isEat;
    public Sprite eatSprite;
    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(collision.name);
        if (collision.name == foodName)
        {
            Destroy(collision.gameObject);
            // isEat counts each eater once, but later food that touches it is still destroyed.
            if(!isEat)
            {
                FoodCatLevel.Instance.catCount--;
                isEat = true;
                if(eatSprite != null)
                {
                    transform.GetComponent<Image>().sprite = eatSprite;
                }
                if (FoodCatLevel.Instance.catCount == 0)
                {
                    // The coroutine runs on this object, so the win needs the object to stay
                    // active for the 0.5 s delay.
                    StartCoroutine(overIE());
                }
            }
            
        }
    }

    IEnumerator overIE()
    {
        yield return new WaitForSeconds(0.5f);
        WinMidddle.Instance.GameWin();
    }
}
