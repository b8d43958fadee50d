/*
 * Wins the level when the colliding object's name equals targetGO, which is set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
public class CollisionWin : MonoBehaviour
{
    public string targetGO = string.Empty;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.name == targetGO)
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
