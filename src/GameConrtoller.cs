/*
 * Runs one level in the game scene. On Start it reads the chosen level from LevelData,
 * instantiates the "Levels/Level" prefab with that number under levelUI and hooks its Stop button.
 * Level scripts report success through the static Instance by calling Clearance, and one second
 * later the progress is saved and either the next-level panel or the final panel is shown.
 * NextLevelEvent, ResetGame and ResetGameByOver rebuild a level the same way: they clear levelUI,
 * destroy the "Level"-tagged object, instantiate the prefab, refresh the title and rerun
 * LoadLevelAdd. When strength or bulbs run short, an ad dialog grants one unit.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameConrtoller : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened controller; level scripts
    /// reach the controller only through this.
    /// </summary>
    public static GameConrtoller Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }
    public int level;//当前关卡

    public RectTransform levelUI;//当前关卡挂载点

    public GameObject winGO;//通关后UI
    public Text winTip;//通关提示
    public GameObject endGO;//游戏通关后UI
    public Text endTip;//通关提示
    private bool isOver;//是否通关

    public GameObject stopUI;//暂停UI
    public Text levelText;//当前关卡文本
    private bool isLoad;//是否可以进入其他关卡

    public Sprite stopSprite;
    public Sprite continueSprite;
    private Button stopButton;//stop按钮
    // Start is called before the first frame update
    void Start()
    {      
        level = LevelData.Instance.currentlevel;
        // The prefab path is built from the number, so level 3 loads "Levels/Level3".
        GameObject go = Instantiate(Resources.Load<GameObject>("Levels/Level"+level));
        Debug.Log(level);
        go.transform.SetParent(levelUI, false);
        levelText.text = "第"+level+"关";
        // Hooks the sprite switch onto the new level's "Stop" button.
        LoadLevelAdd(go);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// isOver makes further calls do nothing until NextLevelEvent or ResetGame clears it, so a
    /// level can't be won twice.
    /// </summary>
    public void Clearance(string winString = "成功过关")
    {
        if (isOver == false)
        {
            isOver = true;
            GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/rightTip"));
            tip.transform.SetParent(levelUI, false);
            tip.transform.localPosition = Vector3.zero;
            StartCoroutine(OverIE(winString));
        }
    }

    IEnumerator OverIE(string winString)
    {
        yield return new WaitForSeconds(1);
        // LevelData advances the unlocked level only when this level is the highest one unlocked,
        // so replaying an earlier level saves nothing new.
        LevelData.Instance.Clearance(level);
        // With maxLevel 10, clearing level 9 shows winGO with its next button, and clearing level
        // 10 shows endGO.
        if (LevelData.Instance.maxLevel > level)
        {
            winGO.SetActive(true);
            winTip.text = winString;
        }
        else
        {
            endGO.SetActive(true);
            endTip.text = winString;
        }
    }

    /// <summary>
    /// Nothing happens on the last level. When strength is short, the dialog's callback only adds
    /// strength and does not advance the level, so the player must press again.
    /// </summary>
    public void NextLevel()
    {
        if (LevelData.Instance.maxLevel > level)
        {
            if (StrengthSystem.Instance.UseStrength(1))
                NextLevelEvent();
            else
            {
                GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/AdvertisementTip"));
                tip.transform.SetParent(winGO.transform.parent, false);
                tip.transform.localPosition = Vector3.zero;
                tip.GetComponent<AdvertisementTip>().AdvertisementEvent += GetStrength;
                tip.GetComponent<AdvertisementTip>().SetText("体力不足,是否观看广告获取体力进入下一关？");
            }
        }
    }
    private void NextLevelEvent()
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same and indexing
        // by i reaches every child.
        for (int i = 0; i < levelUI.childCount; i++)
            Destroy(levelUI.GetChild(i).gameObject);
        isOver = false;
        // This runs before the new prefab is created, so the tag search can't find the level that
        // is about to be built.
        Destroy(GameObject.FindGameObjectWithTag("Level"));
        // Incremented before the load, so the prefab for the following number is instantiated.
        level++;
        GameObject go = Instantiate(Resources.Load<GameObject>("Levels/Level" + level));
        go.transform.SetParent(levelUI, false);
        winGO.SetActive(false);
        levelText.text = "第" + level + "关";
        LoadLevelAdd(go);
    }

    /// <summary>
    /// Confirm callback of the skip dialog. It spends two bulbs and shows the result panel at once,
    /// without Clearance's one-second delay.
    /// </summary>
    private void JumpLevelJudge()
    {
        TipData.Instance.UseTip(2);
        LevelData.Instance.Clearance(level);
        if (LevelData.Instance.maxLevel > level)
        {
            winGO.SetActive(true);
            winTip.text = "成功过关";
        }
        else
        {
            endGO.SetActive(true);
            endTip.text = "成功过关";
        }
    }
    /// <summary>
    /// Skipping is offered only when a later level exists. With two or more bulbs it asks for
    /// confirmation; otherwise the ad dialog routes to GetTipCount.
    /// </summary>
    public void JumpLevel()
    {
        if(LevelData.Instance.maxLevel > level)
        {
            if(TipData.Instance.currentTipCount >= 2)
            {
                GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/JudgeTip"));
                tip.transform.SetParent(winGO.transform.parent, false);
                tip.transform.localPosition = Vector3.zero;
                tip.GetComponent<JudgeTip>().TipEvent += JumpLevelJudge;
                tip.GetComponent<JudgeTip>().SetText("是否消耗2个灯泡跳过本关");
            }
            else
            {
                GameObject tip = Instantiate(Resources.Load<GameObject>("Tips/AdvertisementTip"));
                tip.transform.SetParent(winGO.transform.parent, false);
                tip.transform.localPosition = Vector3.zero;
                tip.GetComponent<AdvertisementTip>().AdvertisementEvent += GetTipCount;
                tip.GetComponent<AdvertisementTip>().SetText("灯泡不足,是否观看广告获取体力跳过本关？");
            }
        }
    }

    public void GetTipCount()
    {
        // One bulb is added only below the cap, then JumpLevel is re-run, which may now open the
        // confirm dialog; the level is cleared only when that dialog is accepted.
        if (TipData.Instance.currentTipCount < TipData.Instance.maxTipCount)
        {
            TipData.Instance.AddTip(1);
            JumpLevel();
        }
    }

    /// <summary>
    /// Ad reward for strength. It adds one point only below the cap and does not continue to the
    /// next level by itself.
    /// </summary>
    public void GetStrength()
    {
        if (StrengthSystem.Instance.currentStrength < StrengthSystem.Instance.maxStrength)
        {
            StrengthSystem.Instance.AddStrength(1);
        }
    }

    /// <summary>
    /// Full restart of the current level. It clears isOver and hides both result panels; Launcher
    /// calls it after catching a "Boom".
    /// </summary>
    public void ResetGame()
    {
        isOver = false;
        for (int i = 0; i < levelUI.childCount; i++)
            Destroy(levelUI.GetChild(i).gameObject);
        Destroy(GameObject.FindGameObjectWithTag("Level"));

        GameObject go = Instantiate(Resources.Load<GameObject>("Levels/Level" + level));
        go.transform.SetParent(levelUI, false);
        winGO.SetActive(false);
        endGO.SetActive(false);
        levelText.text = "第" + level + "关";
        LoadLevelAdd(go);
    }

    public void ResetGameByOver()
    {
        // Once the level is won, this restart does nothing, so the result panel that is showing is
        // not wiped out.
        if (isOver) return;

        for (int i = 0; i < levelUI.childCount; i++)
            Destroy(levelUI.GetChild(i).gameObject);
        Destroy(GameObject.FindGameObjectWithTag("Level"));

        GameObject go = Instantiate(Resources.Load<GameObject>("Levels/Level" + level));
        go.transform.SetParent(levelUI, false);
        winGO.SetActive(false);
        endGO.SetActive(false);
        levelText.text = "第" + level + "关";
        LoadLevelAdd(go);
    }

    public void BackMenu()
    {
        // isLoad is never cleared here, because the scene change replaces this object. It blocks a
        // second load during the 0.3-second wait.
        if (isLoad) return;
        isLoad = true;
        // Taken from the pause panel too, so time runs again for the wait and the next scene.
        Time.timeScale = 1;
        MusicManager.Instance.PlayEFM(Resources.Load<AudioClip>("Audios/Touch"),Vector3.zero);
        StartCoroutine(BackMenuIE());
    }
    IEnumerator BackMenuIE()
    {
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene("MenuScene");
    }

    public void BackLevel()
    {
        if (isLoad) return;
        isLoad = true;
        // Taken from the pause panel too, so time runs again for the wait and the next scene.
        Time.timeScale = 1;
        MusicManager.Instance.PlayEFM(Resources.Load<AudioClip>("Audios/Touch"), Vector3.zero);
        StartCoroutine(BackLevelIE());
    }
    IEnumerator BackLevelIE()
    {
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene("LevelScene");
    }

    public void StopGame()
    {
        // Pausing sets timeScale to 0, which also stalls WaitForSeconds coroutines until
        // ContinueGame, BackMenu or BackLevel restores it.
        Time.timeScale = 0;
        stopUI.SetActive(true);
    }

    /// <summary>
    /// The Stop button's sprite is also reset, so it matches the running state when play resumes
    /// from the panel instead of the button.
    /// </summary>
    public void ContinueGame()
    {
        Time.timeScale = 1;
        stopUI.SetActive(false);
        if (stopButton)
        {
            var image = stopButton.GetComponent<Image>();
            if (image.sprite == continueSprite)
                image.sprite = stopSprite;
        }
    }

    private void LoadLevelAdd(GameObject levelGO)
    {
        // The old level is only destroyed at the end of the frame, so the Stop is taken from the
        // new one.
        stopButton = levelGO.transform.Find("Stop").GetComponent<Button>();
        stopButton.onClick.AddListener(ChangeStopImage);
    }
    /// <summary>
    /// Each click flips the sprite. Any sprite other than continueSprite becomes continueSprite.
    /// </summary>
    private void ChangeStopImage()
    {
        if (stopButton)
        {
            var image = stopButton.GetComponent<Image>();
            if(image.sprite == continueSprite)
                image.sprite = stopSprite;
            else
                image.sprite = continueSprite;
        }
    }
}
