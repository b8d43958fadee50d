/*
 * Each child is a stage revealed by Eat. Every call lowers ApplePeopleLevel's count and activates
 * the next child in order, and the collider is removed once all children are shown. A drag on
 * TouchMoveBack calls DragDelete, which destroys the object while removals remain and its box
 * overlaps an object named Bounding.
 */
using UnityEngine;

public class PeopleEat : MonoBehaviour
{
    int eatCount = 1;

    // Use this for initialization
    void Start()
    {
        eatCount = transform.childCount;
        Debug.Log(eatCount);
        GetComponent<TouchMoveBack>().DragAddEvent += DragDelete;
    }

    public void Eat()
    {
        if (eatCount > 0)
        {
            ApplePeopleLevel.Instance.count--;
            // With 3 children, eatCount 3, 2, 1 shows child 0, 1 and then 2.
            transform.GetChild(transform.childCount - eatCount).gameObject.SetActive(true);
            eatCount--;
            if (eatCount == 0)
            {
                DestroyImmediate(GetComponent<BoxCollider2D>());
            }
        }
    }


    public void DragDelete()
    {
        if (ApplePeopleLevel.Instance.removeCount <= 0)
        {
            return;
        }
        BoxCollider2D bc2d = transform.GetComponent<BoxCollider2D>();
        Collider2D[] c2ds = Physics2D.OverlapBoxAll((Vector2)transform.position + bc2d.offset, bc2d.size, 0);
        for (int i = 0; i < c2ds.Length; i++)
        {
            if (c2ds[i].name == "Bounding")
            {
                Destroy(gameObject);
                ApplePeopleLevel.Instance.removeCount--;
                return;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
