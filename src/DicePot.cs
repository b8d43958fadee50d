/*
 * Deals a round of dice when the Vibrator on this object raises its event and all useDiceCount
 * dice are back in the pot. Dice raise currentDiceCount as they are dropped in. GetDice then picks
 * one random die to win, sets each die's roll range and flag, reactivates all of them and resets
 * the count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class DicePot : MonoBehaviour
{
    public static DicePot Instance;
    [HideInInspector]
    public int currentDiceCount;
    public int useDiceCount = 3;
    public GameObject[] showDiceArray;

    void Awake()
    {
        Instance = this;
    }
    void Start ()
    {
        GetComponent<Vibrator>().virbratorEvent += GetDice;
    }
    //显示骰子
    public void GetDice()
    {
        // The check uses exact equality, so shaking does nothing while fewer dice are in the pot.
        if(currentDiceCount ==useDiceCount)
        {
            // Random.Range with ints excludes the maximum, so index runs from 0 to Length-1. The
            // chosen die rolls 5–6 and the rest roll 1–4.
            int index = UnityEngine.Random.Range(0,showDiceArray.Length);
            for (int i = 0; i < showDiceArray.Length; i++)
            {
                if(index == i)
                {
                    showDiceArray[i].GetComponent<DiceTemp>().minNum = 5;
                    showDiceArray[i].GetComponent<DiceTemp>().maxNum = 6;
                    showDiceArray[i].GetComponent<DiceTemp>().isTure = true;
                }
                else
                {
                    showDiceArray[i].GetComponent<DiceTemp>().minNum = 1;
                    showDiceArray[i].GetComponent<DiceTemp>().maxNum = 4;
                    showDiceArray[i].GetComponent<DiceTemp>().isTure = false;
                }
                // The range is written before SetActive so the die's OnEnable reads the new
                // values.
                showDiceArray[i].SetActive(true);
            }
            currentDiceCount = 0;
        }
    }

	void Update ()
    { 
	}
}
