using UnityEngine;
/// <summary>
/// Keeps this object point-reflected through middle at the distance measured in Start.
/// </summary>
public class MirrorPlayerByRotation : MonoBehaviour
{
    public Transform player;
    public Transform middle;
    private float distance;
    // Start is called before the first frame update
    void Start()
    {
        distance = Vector3.Distance(transform.position, middle.position);
    }

    // Update is called once per frame
    void Update()
    {
        
        // The mirror only follows while the player still has a TouchMove component.
        if (player.GetComponent<TouchMove>())
        {
            Vector3 dir = (player.position - middle.position).normalized;
            dir *= -1;
            transform.position = middle.position + dir * distance;
        }
    }
}
