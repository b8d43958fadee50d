/*
 * Keeps a stamina pool that refills one point every five minutes up to maxStrength, storing the
 * count and the refill clock as strings through MyPlayerfabsToJson. The singleton is built lazily
 * on first access: it loads both values, writes defaults where they are missing, and catches up on
 * refills missed while the game was closed. UseStrength spends points, AddStrength grants them,
 * and GetMinute and GetSecond format the time left until the next point.
 */
using System;
using UnityEngine;

public class StrengthSystem {

    private static StrengthSystem _instance = null;
    public static StrengthSystem Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StrengthSystem();
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 最后设定时间
    /// </summary>
    private DateTime lastDate;

    public int maxStrength = 5;

    public int currentStrength = 3;

    /// <summary>
    /// Five minutes per point; CheckTime and both countdown getters use this span.
    /// </summary>
    private TimeSpan interval = new TimeSpan(0,5,0);

    private void Init()
    {
        if (MyPlayerfabsToJson.HasKey("lastDate"))
        {
            lastDate = MyDateTime.StringToDate(MyPlayerfabsToJson.GetString("lastDate"));
        }
        else
        {
            lastDate = DateTime.Now;
            MyPlayerfabsToJson.SetString("lastDate", MyDateTime.DateToString(lastDate));
        }
        Debug.Log(lastDate);
        Debug.Log(DateTime.Now);

        if (MyPlayerfabsToJson.HasKey("currentStrength"))
        {
            currentStrength = int.Parse(MyPlayerfabsToJson.GetString("currentStrength"));
        }
        else
        {
            MyPlayerfabsToJson.SetString("currentStrength", string.Empty + currentStrength);
        }

        CheckTime(DateTime.Now);
    }

    /// <summary>
    /// Fails without changing anything when useNum is above the current amount; spending exactly
    /// everything is allowed. lastDate is left as it is, so refill timing runs on from the last
    /// refill or from the moment the pool was last full.
    /// </summary>
    public bool UseStrength(int useNum)
    {
        if (useNum > currentStrength)
        {
            return false;
        }
        currentStrength -= useNum;
        MyPlayerfabsToJson.SetString("currentStrength", string.Empty + currentStrength);
        return true;
    }

    /// <summary>
    /// Caps the pool at maxStrength and leaves the refill clock unchanged.
    /// </summary>
    public void AddStrength(int addNum)
    {
        currentStrength += addNum;
        if (currentStrength > maxStrength)
        {
            currentStrength = maxStrength;
        }
        MyPlayerfabsToJson.SetString("currentStrength", string.Empty + currentStrength);
    }

    /// <summary>
    /// Adds a point for each full interval between lastDate and dateTemp, moving lastDate forward
    /// by exactly one interval each time so leftover time carries over. For example, with lastDate
    /// 12 minutes back and 2 points, two passes give 4 points and set lastDate 2 minutes back,
    /// leaving 3 minutes to the next point. An elapsed time of exactly five minutes does not count,
    /// since the test is strictly greater.
    /// </summary>
    public void CheckTime(DateTime dateTemp)
    {
        while (true)
        {
            if (currentStrength >= maxStrength)
            {
                // Once the pool is full the clock restarts at now, so after spending, the first
                // point takes a whole interval.
                currentStrength = maxStrength;
                lastDate = DateTime.Now;
                MyPlayerfabsToJson.SetString("lastDate", MyDateTime.DateToString(lastDate));
                MyPlayerfabsToJson.SetString("currentStrength", string.Empty + currentStrength);
                break;
            }
            if (dateTemp - lastDate > interval)
            {
                Debug.Log("获取了一点体力");
                currentStrength++;
                lastDate += interval;
                MyPlayerfabsToJson.SetString("lastDate", MyDateTime.DateToString(lastDate));
                MyPlayerfabsToJson.SetString("currentStrength", string.Empty + currentStrength);
            }
            else
            {
                if (currentStrength >= maxStrength)
                {
                    currentStrength = maxStrength;
                    MyPlayerfabsToJson.SetString("lastDate", MyDateTime.DateToString(lastDate));
                    MyPlayerfabsToJson.SetString("currentStrength", string.Empty + currentStrength);
                }
                Debug.Log("当前体力" + currentStrength);
                break;
            }
        }
    }

    public string GetSecond()
    {
        string tempString = string.Empty;
        // Seconds part of the time left. For example, 2 minutes 15 seconds elapsed leaves 2:45, so
        // this gives 45; values under 10 get a leading zero.
        int tempNum = (interval - (DateTime.Now - lastDate)).Seconds;
        if (tempNum < 10)
        {
            tempString = "0" + tempNum;
        }
        else
        {
            tempString = string.Empty + tempNum;
        }
        // A full pool shows 00 because no refill is pending.
        if (currentStrength == maxStrength)
        {
            tempString = "00";
        }
        return tempString;
    }

    public string GetMinute()
    {
        string tempString = string.Empty;

        // Minutes part of the same remaining span: 2 in the 2:45 example, returned as "02".
        int tempNum = (interval - (DateTime.Now - lastDate)).Minutes;
        if (tempNum < 10)
        {
            tempString = "0" + tempNum;
        }
        else
        {
            tempString = string.Empty + tempNum;
        }
        if (currentStrength == maxStrength)
        {
            tempString = "00";
        }
        return tempString;
    }
}
