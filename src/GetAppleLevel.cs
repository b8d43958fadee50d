using UnityEngine;

/// <summary>
/// Empty component; it holds no state or logic.
/// </summary>
public class GetAppleLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
