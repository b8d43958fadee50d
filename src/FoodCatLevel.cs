/*
 * Holds how many eat targets remain before the win, exposed through a static Instance set in
 * Awake.
 */
using UnityEngine;

public class FoodCatLevel : MonoBehaviour
{
    public int catCount = 5;

    public static FoodCatLevel Instance { get; private set; }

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
