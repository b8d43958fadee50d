/*
 * Deals damage to a trigger-entering object named ZhangLang through its ZhangLang component.
 */
using UnityEngine;

public class TuoXie : MonoBehaviour
{
    public int damage = 30;//给蟑螂的伤害
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "ZhangLang")
        {
            collision.GetComponent<ZhangLang>().TakeDamage(damage);
        }
    }
}
