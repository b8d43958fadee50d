/*
 * Destroys this object when the object named "Player" enters its trigger, lowering FoodCatLevel's
 * count and winning when the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class EatDelete : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Player")
        {
            // Destroy takes effect at the end of the frame, so the count update below still runs.
            Destroy(this.gameObject);
            FoodCatLevel.Instance.catCount--;
            if (FoodCatLevel.Instance.catCount == 0)
            {
                FoodCatLevel.Instance.catCount = 0;
                WinMidddle.Instance.GameWin();
            }
        }
    }

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
