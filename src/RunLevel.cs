/*
 * Handles the end of a chase level. Awake sets the static Instance so finish triggers can call
 * End. End freezes both jumping movers by disabling them and destroying their Rigidbody2D bodies.
 * After 1.5 seconds it either reports the level cleared or resets the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunLevel : MonoBehaviour {

    public MoveByJump mbjRabbit;
    public MoveByJump mbjCat;

    public static RunLevel Instance { get; private set; }
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void End(bool isPlayer)
    {
        mbjCat.enabled = false;
        mbjRabbit.enabled = false;
        Destroy(mbjRabbit.GetComponent<Rigidbody2D>());
        Destroy(mbjCat.GetComponent<Rigidbody2D>());
        if (isPlayer)
        {
            StartCoroutine(WinIE());
        }
        else
        {
            StartCoroutine(EndIE());
        }
    }

    IEnumerator EndIE()
    {
        yield return new WaitForSeconds(1.5f);
        GameConrtoller.Instance.ResetGame();
    }

    IEnumerator WinIE()
    {
        yield return new WaitForSeconds(1.5f);
        GameConrtoller.Instance.Clearance("成功过关");
    }
}
