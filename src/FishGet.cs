/*
 * When a drag of this object ends, checks whether its box collider overlaps an object named "Get".
 * If it does, the object is reparented to the object tagged "Level" and its MoveBackAI is
 * disabled, so it stays put.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TouchMove))]
[RequireComponent(typeof(BoxCollider2D))]
public class FishGet : MonoBehaviour {
    string getString = "Get";
    // Use this for initialization
    void Start () {
        GetComponent<TouchMove>().EndAddEvent+=GetWin;
	}

    void GetWin()
    {   
        Collider2D[] results ;
        // When scale.x is negative, the whole collider offset, both x and y, is negated so a
        // mirrored object tests its flipped side. The collider size is used unscaled.
        results = Physics2D.OverlapBoxAll((Vector2)transform.position + Mathf.Sign( transform.localScale.x)*GetComponent<BoxCollider2D>().offset, GetComponent<BoxCollider2D>().size, transform.rotation.eulerAngles.z);
        for (int i = 0; i < results.Length; i++)
        {
            
            if(results[i].name == getString)
            {
                transform.SetParent(GameObject.FindGameObjectWithTag("Level").transform) ;
                GetComponent<MoveBackAI>().enabled = false;
            }
        }
    }

    void Update () {
    }
}
