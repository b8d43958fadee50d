/*
 * Builds the level-select grid: for each level up to maxLevel it adds a numbered "LevelButton" if
 * unlocked, otherwise a "Lock" placeholder. Choosing a level costs one strength, writes the choice
 * to LevelData.currentlevel and loads "GameScene" 0.3 seconds later, where GameConrtoller reads it
 * on Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelVector : MonoBehaviour
{
    public Transform showParent;
    public AudioClip ac;//按钮音效
    private bool isLoad;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 1; i <= LevelData.Instance.maxLevel; i++)
        {
            if (i <= LevelData.Instance.currentMaxlevel)
            {
                GameObject iprefab = Instantiate(Resources.Load<GameObject>("LevelButton"));
                iprefab.transform.SetParent(transform, false);
                iprefab.transform.GetChild(0).GetComponent<Text>().text = "" + i;

                // A copy is taken per iteration so each button passes its own level number.
                int j = i;
                iprefab.GetComponent<Button>().onClick.AddListener(() => { InLevel(j); });
            }
            else
            {
                GameObject iprefab = Instantiate(Resources.Load<GameObject>("Lock"));
                iprefab.transform.SetParent(transform, false);
            }
        }
    }
    private void InLevel(int level)
    {
        if (isLoad) return;
        MusicManager.Instance.PlayEFM(ac,Vector3.zero);
        // isLoad is set only when strength is spent, so a failed attempt can be retried after an
        // ad; once it is set, later clicks are ignored.
        if (StrengthSystem.Instance.UseStrength(1))
        {
            isLoad = true;
            StartCoroutine(LoadIE(level));
        }
        else
        {
            GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/AdvertisementTip"));
            tip.transform.SetParent(showParent.parent, false);
            tip.transform.localPosition = Vector3.zero;
            tip.GetComponent<AdvertisementTip>().AdvertisementEvent += GetStrength;
            tip.GetComponent<AdvertisementTip>().SetText("体力不足,是否观看广告获取体力？");
        }
    }
    IEnumerator LoadIE(int level)
    {
        yield return new WaitForSeconds(0.3f);
        Debug.Log("消耗了一点体力");
        LevelData.Instance.currentlevel = level;
        SceneManager.LoadScene("GameScene");
    }

    /// <summary>
    /// An ad adds one strength below the cap without entering the level, so the player taps the
    /// level again.
    /// </summary>
    public void GetStrength()
    {
        if (StrengthSystem.Instance.currentStrength < StrengthSystem.Instance.maxStrength)
        {
            StrengthSystem.Instance.AddStrength(1);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
