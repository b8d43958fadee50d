/*
 * Holds the number of clothing pieces still to attach, exposed through a static Instance set in
 * Awake.
 */
using UnityEngine;

public class ClothLevel : MonoBehaviour
{
    public int clothCount = 3;

    public static ClothLevel Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }
	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
