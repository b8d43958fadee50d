using UnityEngine;
/// <summary>
/// Spiked platform: the player landing on it starts its animation.
/// </summary>
public class CiPlatfrom : MonoBehaviour
{
    public void PlayAnim()
    {
        GetComponent<Animator>().SetBool("isStart", true);
    }
}
