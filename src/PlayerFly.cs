/*
 * Fly swaps this object for newPlayer once, hiding this one and sending the replacement right at
 * flySpeed.
 */
using UnityEngine;

public class PlayerFly : MonoBehaviour
{

    public float flySpeed;
    public GameObject newPlayer;
    bool isFly;

    public void Fly()
    {
        if (!isFly)
        {
            this.gameObject.SetActive(false);

            newPlayer.SetActive(true);
            newPlayer.GetComponent<Rigidbody2D>().velocity = new Vector2(flySpeed, 0);
            isFly = true;
        }

    }
}
