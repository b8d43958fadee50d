/// <summary>
/// Plain class singleton: the bulb count is loaded from storage on first access.
/// </summary>
public class TipData
{
    private static TipData _instance = null;
    public static TipData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TipData();
                // Init runs once, right after creation, so the first Instance access reads or
                // writes storage.
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Only AddTip clamps to this cap; a count loaded by Init is taken as stored.
    /// </summary>
    public int maxTipCount = 10;

    public int currentTipCount = 3;

    private void Init()
    {
        if (MyPlayerfabsToJson.HasKey("currentTipCount"))
        {
            // The count is kept as a decimal string.
            currentTipCount = int.Parse(MyPlayerfabsToJson.GetString("currentTipCount"));
        }
        else
        {
            // First run writes the default of 3 so the key exists.
            MyPlayerfabsToJson.SetString("currentTipCount", string.Empty + currentTipCount);
        }
    }

    public void AddTip(int addNum)
    {
        currentTipCount += addNum;
        if (currentTipCount > maxTipCount)
        {
            // For example, 9 bulbs plus AddTip(3) gives 12, cut to 10.
            currentTipCount = maxTipCount;
        }
        MyPlayerfabsToJson.SetString("currentTipCount", string.Empty + currentTipCount);
    }

    public bool UseTip(int useNum)
    {
        // A failed request leaves the bulbs and storage unchanged.
        if (useNum > currentTipCount)
        {
            return false;
        }
        // UseTip(3) with 3 bulbs leaves 0 and returns true.
        currentTipCount -= useNum;
        MyPlayerfabsToJson.SetString("currentTipCount", string.Empty + currentTipCount);
        return true;
    }
}
