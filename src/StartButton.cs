/*
 * Launches a Rigidbody2D once, on the first click of this object's Button.
 */
using UnityEngine;
using UnityEngine.UI;
public class StartButton : MonoBehaviour
{
    public Rigidbody2D target;
    public float moveSpeed = 20;
    private bool isStart;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(StartMove);
    }
    private void StartMove()
    {
        if (isStart)
        {
            return;
        }
        isStart = true;
        // Velocity follows the target's facing: if its right is (1,0) and speed is 20, velocity
        // becomes (20,0).
        target.velocity = target.transform.right * moveSpeed;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
