using UnityEngine;

/// <summary>
/// Has no fields and no behaviour; Start and Update are empty.
/// </summary>
public class ClickPink : MonoBehaviour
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
