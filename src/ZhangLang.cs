/*
 * Keeps a health value that regenerates toward maxHp and mirrors it on a slider as a fraction from
 * 0 to 1. Touching an object named "Title" kills it, swaps the sprite and reports a win.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZhangLang : MonoBehaviour
{
    public Slider hpSlider;

    public int maxHp = 100;
    private float hp;
    public float hpAddRate = 2;
    public Sprite dieSprite;

    private void Start()
    {
        hp = maxHp;   
    }
    private void Update()
    {
        // Regeneration slows as hp nears full: with maxHp 100, hp 40, rate 2 and a 0.02 s frame,
        // it adds 2.4.
        hp += (maxHp - hp) * hpAddRate * Time.deltaTime;
        if (hp > maxHp)
        {
            hp = maxHp;
        }
        hpSlider.value = hp / maxHp;
    }
    //被攻击调用运行扣除血量
    public void TakeDamage(int damage)
    {
        hp -= damage;
        if (hp <= 0)
        {
            hp = 0;
        }
        hpSlider.value =  hp / maxHp;
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Since hp stays 0 and regeneration is stopped afterwards, the win fires only once.
        if (collision.gameObject.name == "Title" && hp != 0)
        {
            transform.GetComponent<Image>().sprite = dieSprite;
            hp = 0;
            hpSlider.value = hp / maxHp;
            hpAddRate = 0;
            WinMidddle.Instance.GameWin();
        }
    }
}
