/*
 * One toggle for all sound. Start reads the effect setting from MusicManager. Each click flips it,
 * applies the same value to both effects and background music, and swaps the sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundHasButton : MonoBehaviour {

    private bool isHas = true;

    public Sprite yesSprite;

    public Sprite noSprite;

    // Use this for initialization
    void Start () {
        isHas = MusicManager.Instance.isHasEFM;
        GetComponent<Image>().sprite = isHas ? yesSprite : noSprite;
        GetComponent<Button>().onClick.AddListener(OnTouch);
    }

    void OnTouch()
    {
        Debug.Log(isHas);
        isHas = !isHas;
        MusicManager.Instance.SetHasEFM(isHas);
        MusicManager.Instance.SetHasBGM(isHas);
        GetComponent<Image>().sprite = isHas ? yesSprite : noSprite;
    }
}
