using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Asks whether to watch a rewarded video; when the video is over AdvertisementEvent fires and the
/// dialog closes.
/// </summary>
public class AdvertisementTip : MonoBehaviour
{
    public Button yesButton;
    public Button noButton;
    public Text showText;
    public delegate void AdvertisementDelegate();
    public event AdvertisementDelegate AdvertisementEvent;

    void Start()
    {
        yesButton.onClick.AddListener(Yes);
        noButton.onClick.AddListener(No);
    }

    void Yes()
    {
        // Replaces any earlier handler, so only this dialog hears the end of the video.
        PlayVideoOver.ChangeEvent(VideoOver);
        AdManager.Instance.PlayVideo();
    }

    void VideoOver()
    {
        if (AdvertisementEvent != null)
        {
            AdvertisementEvent();
        }
        Destroy(gameObject);
    }

    void No()
    {
        Destroy(gameObject);
    }

    public void SetText(string str)
    {
        showText.text = str;
    }
}
