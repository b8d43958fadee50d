using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The fire button turns gan with RotateThis using 100 and 1.5f as arguments.
/// </summary>
public class glof : MonoBehaviour
{
    public Button fire_btn;
    public touchRotate gan;
    // Start is called before the first frame update
    void Start()
    {
        fire_btn.onClick.AddListener(FIre);
    }
    void FIre()
    {
        gan.RotateThis(100,1.5f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
