using UnityEngine;

public class RoleLevel : MonoBehaviour
{
    public int count = 5;

    public static RoleLevel Instance { get; private set; }

    private void Awake()
    {
        // Each level that loads replaces Instance with the latest RoleLevel.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
