using UnityEngine;
/// <summary>
/// The line an apple hangs from: once cut, the apple falls to the first PeopleEat below it.
/// </summary>
public class AppleLine : MonoBehaviour
{
    public GameObject apple;
    public float fallLength = 2000;

    public void OnCrack()
    {
        Collider2D[] cols = Physics2D.OverlapAreaAll(apple.transform.position, (Vector2)apple.transform.position + Vector2.down * fallLength);
        PeopleEat eater = null;
        for (int i = 0; i < cols.Length; i++)
        {
            PeopleEat temp = cols[i].GetComponent<PeopleEat>();
            // The highest eater is the first one the apple would reach.
            if (temp != null && (eater == null || temp.transform.position.y > eater.transform.position.y))
            {
                eater = temp;
            }
        }
        if (eater != null)
        {
            eater.Eat();
            Destroy(apple);
        }
        else
        {
            // Nobody below: the apple just falls.
            apple.AddComponent<Rigidbody2D>();
        }
    }
}
