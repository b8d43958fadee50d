using UnityEngine;

public class Water92 : MonoBehaviour
{
    void Start()
    {
        // Requires an UpLimitLine on the same object.
        GetComponent<UpLimitLine>().UpEvent += Move;
    }
    private void Move()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
