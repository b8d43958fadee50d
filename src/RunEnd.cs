/*
 * Ends the run level when a Player-tagged collider enters; isPlayer picks win or loss.
 */
using UnityEngine;

public class RunEnd : MonoBehaviour {

    public bool isPlayer;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            RunLevel.Instance.End(isPlayer);
        }
    }
}
