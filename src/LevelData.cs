/*
 * Singleton created lazily that holds level progress. On first access it counts the level prefabs
 * by loading Level1, Level2 and so on until one is missing. It then reads the highest unlocked
 * level from MyPlayerfabsToJson, storing 1 if the key is absent.
 */
using UnityEngine;
public class LevelData
{
    public int maxLevel = 1;//最大关卡数
    public int currentMaxlevel = 1;//记录当前最大关卡数
    public int currentlevel = 1;//当前第几关

    private static LevelData _instance = null;
    public static LevelData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LevelData();
                _instance.Init();
            }

            return _instance;
        }
    }
    public void Init()
    {
        int i = 1;
        for (; ; )
        {
            if (Resources.Load("Levels/Level" + i) == null)
            {
                // If Level1 to Level12 exist and Level13 fails to load, maxLevel is 12.
                maxLevel = i -1;
                break;
            }
            i++;
        }

        if (MyPlayerfabsToJson.HasKey("currentMaxlevel"))
        {
            currentMaxlevel = int.Parse(MyPlayerfabsToJson.GetString("currentMaxlevel"));
        }
        else
        {
            currentMaxlevel = 1;
            MyPlayerfabsToJson.SetString("currentMaxlevel", "" + currentMaxlevel);
        }
    }

    public void Clearance(int level)
    {
        // Only clearing the highest unlocked level unlocks another one.
        if (level == currentMaxlevel)
        {
            currentMaxlevel++;
            MyPlayerfabsToJson.SetString("currentMaxlevel", "" + currentMaxlevel);
        }
    }
}
