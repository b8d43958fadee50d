/*
 * Drives a seven-slot weekly sign-in panel. Each time the panel is enabled, OnEnable reads the
 * stored count and last claim day, clears the count once a new week has begun, and arms the
 * SignButton if today is still unclaimed. It then marks claimed slots and locks the slots out of
 * reach. A click runs SignIn, which saves the new count and today's date, grants tips, and flies a
 * marker into the claimed slot before showing the reward popup. All values are stored as text
 * through MyPlayerfabsToJson under "signCount" and "date".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignSystem : MonoBehaviour {

    public SignButton sign;

    public Transform[] signImage;

    public GameObject showSprite;

    public GameObject lockSprite;

    private string lastDate = string.Empty;

    private int signCount;

    private int maxCount = 7;

    /// <summary>
    /// True when today can still be claimed; it is worked out again on every enable.
    /// </summary>
    private bool showNext;

	// Use this for initialization
	void Start () {
        
	}

    private void OnEnable()
    {
        DateTime dateTemp = DateTime.Now;
        // The count is stored as a string, and the first run writes 0.
        if (MyPlayerfabsToJson.HasKey("signCount"))
        {
            signCount = int.Parse(MyPlayerfabsToJson.GetString("signCount"));
        }
        else
        {
            signCount = 0;
            MyPlayerfabsToJson.SetString("signCount", string.Empty + signCount);
        }
        showNext = false;
        if (MyPlayerfabsToJson.HasKey("date"))
        {
            lastDate = MyPlayerfabsToJson.GetString("date");
            // MyDataString keeps only year, month and day, so this string test is true only on a
            // different calendar day.
            if (lastDate != MyDataString(dateTemp))
            {
                // Week rollover test using DayOfWeek values, where Sunday is 0 and Saturday is 6:
                // today below the last claim's weekday means a new week began. For example, a last
                // claim on Friday (5) followed by today as Monday (1) resets the count to 0.
                if((int)dateTemp.DayOfWeek < (int)MyStringDate(lastDate).DayOfWeek)
                {
                    signCount = 0;
                    MyPlayerfabsToJson.SetString("signCount", string.Empty + signCount);
                }
                showNext = true;
            }
        }
        else
        {
            showNext = true;
        }

        // lockDay is the number of slots left open: the claimed ones, plus today's slot when it is
        // claimable. For example, signCount 2 with a claim pending gives 3, so slots 3 to 6
        // (counting from 0) get locks.
        int lockDay = signCount;

        if (showNext)
        {
            // The handler is taken off again in SignInIE, and off first here, so a panel closed
            // without claiming and opened again still claims once.
            sign.MySignEvent -= SignIn;
            sign.MySignEvent += SignIn;
            sign.SetTrue();
            lockDay++;
        }
        ShowLock(lockDay);

        ShowSign();
    }

    /// <summary>
    /// Places a centred showSprite copy in each of the first signCount slots. If signCount is at
    /// least signImage.Length, every slot gets one.
    /// </summary>
    public void ShowSign()
    {
        for (int i = 0; i < signImage.Length; i++)
        {
            if(i < signCount)
            {
                GameObject showTemp = Instantiate(showSprite);
                showTemp.transform.SetParent(signImage[i], false);
                showTemp.transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Places a centred lockSprite copy in every slot from index lockDay onward. lockDay 0 locks
    /// all slots, and a lockDay at or above signImage.Length locks none.
    /// </summary>
    public void ShowLock(int lockDay)
    {
        for (int i = 0; i < signImage.Length; i++)
        {
            if (i >= lockDay)
            {
                GameObject lockTemp = Instantiate(lockSprite);
                lockTemp.transform.SetParent(signImage[i], false);
                lockTemp.transform.localPosition = Vector3.zero;
            }
        }
    }

    public void SignIn()
    {
        StartCoroutine(SignInIE());
    }

    /// <summary>
    /// Saves before animating: the new count and today's date are written before the first yield,
    /// so the claim is stored even if the coroutine stops early. Removing the handler means a later
    /// MySignEvent does not claim again.
    /// </summary>
    IEnumerator SignInIE()
    {
        DateTime dateTemp = DateTime.Now;
        signCount++;
        Debug.Log("签到成功");
        MyPlayerfabsToJson.SetString("signCount", string.Empty + signCount);
        MyPlayerfabsToJson.SetString("date", MyDataString(dateTemp));
        // GetSignGift reads the count after the increment, so the first claim of a week pays the
        // day-1 reward.
        GetSignGift();
        sign.MySignEvent -= SignIn;
        GameObject show = Instantiate(showSprite);
        show.GetComponent<Image>().enabled = false;
        show.transform.SetParent(transform, false);
        show.transform.localPosition = Vector3.zero;
        float scale = show.transform.localScale.x;
        float pow = 3;
        // The flying marker starts at the panel centre at three times its prefab scale.
        show.transform.localScale = Vector3.one * scale * pow;
        float time = 0.5f;
        Vector3 startPos = show.transform.position;
        // About 50 steps of 0.01 s. Each step moves the marker 1/50 of the way from startPos to
        // the claimed slot and shrinks it by 1/50 of the extra 2x scale, so it ends near the slot
        // at prefab scale.
        for (float i=0;i< time; i+= 0.01f)
        {
            yield return new WaitForSeconds(0.01f);
            // Index signCount - 1 is the slot just claimed, counting from 0.
            show.transform.position -= (startPos - signImage[signCount - 1].position) / (time / 0.01f);
            show.transform.localScale -= (Vector3.one * scale * pow - Vector3.one * scale)/(time/0.01f);
        }
        Destroy(show);
        // ShowSign adds a marker again to every claimed slot, now including today's.
        ShowSign();
        ShowSignGift();
    }

    /// <summary>
    /// Tips paid for the claim: streak days 1 to 4 give 1, days 5 and 6 give 2, and day 7 gives 3.
    /// Any other count gives nothing.
    /// </summary>
    private void GetSignGift()
    {
        switch (signCount)
        {
            case 1:
                TipData.Instance.AddTip(1);
                break;
            case 2:
                TipData.Instance.AddTip(1);
                break;
            case 3:
                TipData.Instance.AddTip(1);
                break;
            case 4:
                TipData.Instance.AddTip(1);
                break;
            case 5:
                TipData.Instance.AddTip(2);
                break;
            case 6:
                TipData.Instance.AddTip(2);
                break;
            case 7:
                TipData.Instance.AddTip(3);
                break;
        }
    }

    /// <summary>
    /// Spawns the Tips/LightShow prefab under this panel's parent, showing the same amounts as
    /// GetSignGift. Counts outside 1 to 7 show nothing.
    /// </summary>
    private void ShowSignGift()
    {
        switch (signCount)
        {
            case 1:
                GameObject show1 = Instantiate(Resources.Load<GameObject>("Tips/LightShow"));
                show1.transform.SetParent(transform.parent,false);
                show1.GetComponent<GetShow>().SetTextCount(1);
                break;
            case 2:
                GameObject show2 = Instantiate(Resources.Load<GameObject>("Tips/LightShow"));
                show2.transform.SetParent(transform.parent, false);
                show2.GetComponent<GetShow>().SetTextCount(1);
                break;
            case 3:
                GameObject show3 = Instantiate(Resources.Load<GameObject>("Tips/LightShow"));
                show3.transform.SetParent(transform.parent, false);
                show3.GetComponent<GetShow>().SetTextCount(1);
                break;
            case 4:
                GameObject show4 = Instantiate(Resources.Load<GameObject>("Tips/LightShow"));
                show4.transform.SetParent(transform.parent, false);
                show4.GetComponent<GetShow>().SetTextCount(1);
                break;
            case 5:
                GameObject show5 = Instantiate(Resources.Load<GameObject>("Tips/LightShow"));
                show5.transform.SetParent(transform.parent, false);
                show5.GetComponent<GetShow>().SetTextCount(2);
                break;
            case 6:
                GameObject show6 = Instantiate(Resources.Load<GameObject>("Tips/LightShow"));
                show6.transform.SetParent(transform.parent, false);
                show6.GetComponent<GetShow>().SetTextCount(2);
                break;
            case 7:
                GameObject show7 = Instantiate(Resources.Load<GameObject>("Tips/LightShow"));
                show7.transform.SetParent(transform.parent, false);
                show7.GetComponent<GetShow>().SetTextCount(3);
                break;
        }
    }

    /// <summary>
    /// Writes year, month and day, each followed by y, m or d, without padding. Here lower-case m
    /// marks the month, while MyDateTime uses M for month and m for minute, so the two formats are
    /// not interchangeable.
    /// </summary>
    private string MyDataString(DateTime date)
    {
        string temp = date.Year
            + "y" + date.Month
            + "m" + date.Day
            + "d";
        return temp;
    }

    /// <summary>
    /// Reverses MyDataString. A field left at 0 by a missing tag makes the DateTime constructor
    /// throw.
    /// </summary>
    private DateTime MyStringDate(string dateString)
    {
        int startIndex = 0;
        int year = 0;
        int month = 0;
        int day = 0;
        for(int i = 0; i < dateString.Length; i++)
        {
            switch (dateString[i])
            {
                case 'y':
                    year = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                case 'm':
                    month = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                case 'd':
                    day = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                default:
                    break;
            }
        }
        return new DateTime(year, month, day);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
