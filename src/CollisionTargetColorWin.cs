/*
 * Wins the level when a 2D collider hits this object and the colliding object's Image color equals
 * targetColor.
 */
using UnityEngine;
using UnityEngine.UI;
public class CollisionTargetColorWin : MonoBehaviour
{
    public Color targetColor;
    private void OnCollisionEnter(Collision collision)
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log(collision.transform);
        // The colliding object must have an Image, and the color comparison includes alpha.
        if(collision.transform.GetComponent<Image>().color == targetColor)
        {
            WinMidddle.Instance.GameWin();
        }
    }

    void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
