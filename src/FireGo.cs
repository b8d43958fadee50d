/*
 * A fire button that shoots a bullet up from firePoint at fireSpeed, at most once per fireInterval
 * seconds. Before each shot it tells the RabitTargetAI the firing x position. The bullet is
 * parented two levels above firePoint, keeping its world position, and is given an upward
 * Rigidbody2D velocity.
 */
using UnityEngine;
using UnityEngine.UI;
public class FireGo : MonoBehaviour
{
    public GameObject bulletPrefabs;
    public Transform firePoint;
    public float fireInterval = 1f;
    public float fireSpeed = 20f;
    public RabitTargetAI target;
    private float fireLastTIme;
   


    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(Fire);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Fire()
    {
        // A zero fireLastTIme means no shot has been fired yet, so the first click always fires.
        // Later clicks need strictly more than fireInterval since the last shot: with 1 s, a shot
        // at 3.0 allows the next one only after 4.0.
        if (fireLastTIme == 0f)
        {
            fireLastTIme = Time.time;
            target.GetMassage(firePoint.position.x);
            GameObject go = GameObject.Instantiate(bulletPrefabs);
            go.transform.SetParent(firePoint.parent.parent, true);
            go.transform.position = firePoint.position;
            // The bullet prefab must carry a Rigidbody2D for this velocity to be set.
            go.GetComponent<Rigidbody2D>().velocity = Vector3.up * fireSpeed;
        }
        else if (fireLastTIme + fireInterval < Time.time)
        {
            fireLastTIme = Time.time;
            target.GetMassage(firePoint.position.x);
            GameObject go = GameObject.Instantiate(bulletPrefabs);
            go.transform.SetParent(firePoint.parent.parent, true);
            go.transform.position = firePoint.position;
            go.GetComponent<Rigidbody2D>().velocity = Vector3.up * fireSpeed;
        }
    }
}
